using System;
using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// Masks credentials that appear as key=value, key:value, JSON-style "key":"value",
    /// or YAML-style key: value inside a free-text string.
    /// </summary>
    internal sealed class KeyValueInTextMasker : IValueMasker
    {
        /// <summary>
        /// Stateless singleton whose regex is compiled once and shared.
        /// </summary>
        public static readonly KeyValueInTextMasker Instance = new KeyValueInTextMasker();

        // ReDoS guard: a malicious log line with long runs of the alternation's
        // value-class chars could drive polynomial backtracking. 250ms is generous
        // relative to legitimate match latency but strictly bounded -- if the regex
        // ever blows past it, the value falls back to [Masked] rather than hanging
        // the log pipeline.
        private static readonly TimeSpan MatchTimeout = TimeSpan.FromMilliseconds(250);

        private static Regex BuildRegex()
        {
            // Escape the redaction literal so a future change to it can't
            // accidentally turn the alternation into a wildcard.
            var maskLiteral = Regex.Escape(SensitiveKeyDenylist.Redacted);

            // Alternation order matters: a double-quoted string first, then a single-quoted
            // string, then the mask literal, then the bare-value fallback. The fallback
            // excludes whitespace, commas, semicolons, closing brackets, and the
            // quote/terminator set [?&#"'], and stops before a following key=value pair.
            var alternation =
                "(?:" +
                @"""[^""\r\n]*""" + "|" +
                @"'[^'\r\n]*'" + "|" +
                maskLiteral + "|" +
                @"(?:(?![A-Za-z][A-Za-z0-9_\-\.]{1,40}\s*[:=])[^\s,;)\]\}?&#""'])+" +
                ")";

            // The key may be wrapped in a quote, and the back-reference requires the same closing
            // quote, so "pwd":"x" matches but "pwd':x does not. The key is 2 to 41 characters long
            // and starts with a letter.
            var pattern = @"(?<keyQuote>[""']?)(?<key>[A-Za-z][A-Za-z0-9_\-\.]{1,40})\k<keyQuote>\s*[:=]\s*(?<value>" + alternation + ")";

            return new Regex(
                pattern,
                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant,
                MatchTimeout);
        }

        /// <summary>
        /// Compiled once at type load; BuildRegex reads SensitiveKeyDenylist.Redacted at that
        /// point.
        /// </summary>
        private static readonly Regex KeyValueRegex = BuildRegex();

        // Scheme keywords that appear as the value of a key=value pair are preserved;
        // the token that follows them is redacted by SensitiveRegexMasker.
        private static readonly System.Collections.Generic.HashSet<string> SchemeKeywords =
            new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "Bearer", "Basic", "Token"
            };

        // Maximum number of nested quoted layers that are recursively unwrapped
        // before falling back to the depth sentinel.
        private const int MaxQuotedInteriorDepth = 8;

        // Sentinel returned in place of the interior when the depth ceiling is reached.
        internal const string MaxDepthMarker = "[MaxDepthReached]";

        private KeyValueInTextMasker()
        {
        }

        /// <summary>
        /// Apply key=value masking to the input string.
        /// </summary>
        public string Apply(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                // Top-level matches start at depth 0.
                return KeyValueRegex.Replace(input, m => ReplaceMatch(m, 0));
            }
            catch (RegexMatchTimeoutException)
            {
                // A timeout replaces the whole input with the mask, not only the offending value.
                return SensitiveKeyDenylist.Redacted;
            }
        }

        /// <summary>
        /// Depth-bounded recursive helper that re-applies the key=value masking to the
        /// inner content of a quoted value. Returns null or empty input unchanged and
        /// returns <see cref="MaxDepthMarker"/> when the depth ceiling is reached.
        /// </summary>
        internal static string MaskInterior(string input, int depth)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            // Each nested quoted layer adds one to depth, so at most 8 layers are unwrapped before
            // the interior is replaced by the marker.
            if (depth >= MaxQuotedInteriorDepth)
            {
                return MaxDepthMarker;
            }

            return KeyValueRegex.Replace(input, m => ReplaceMatch(m, depth));
        }

        private static string ReplaceMatch(Match m, int depth)
        {
            // The order of the checks below matters: whitelist first, then quoted values, then the
            // sensitive-key checks.
            var key = m.Groups["key"].Value;
            var valueGroup = m.Groups["value"];
            var value = valueGroup.Value;

            // Whitelisted keys keep their value apart from the value-shape masking,
            // followed by a key=value pass over the masked value.
            if (SentryMaskingKeyWhitelist.IsMatch(key))
            {
                // Whitelisted keys never take the full redaction, even though their names contain
                // credential stems such as "token" or "session".
                var maskedValue = SensitiveRegexMasker.MaskValueOnly(value);

                maskedValue = MaskInterior(maskedValue, depth + 1);

                return ReplaceValue(m, valueGroup, maskedValue);
            }

            // Quoted value under a non-sensitive key: mask sensitive pairs inside the
            // quotes and keep the wrapping quotes.
            if (!SensitiveKeyDenylist.IsSensitiveKey(key)
                && TryUnquote(value, out var qc, out var inner))
            {
                var maskedInner = MaskInterior(inner, depth + 1);
                // When nothing inside changed, the original text is returned as it was.
                if (string.Equals(maskedInner, inner, System.StringComparison.Ordinal))
                {
                    return m.Value;
                }

                // For name="a pwd=x" the prefix name= is kept and the interior becomes a
                // pwd=[Masked], still wrapped in quotes.
                var qrOffset = valueGroup.Index - m.Index;
                return m.Value.Substring(0, qrOffset) + Requote(qc, maskedInner);
            }

            // Values of non-sensitive keys are left as they are.
            if (!SensitiveKeyDenylist.IsSensitiveKey(key))
            {
                return m.Value;
            }

            // A bare scheme keyword (Bearer etc.) carries no secret itself.
            if (SchemeKeywords.Contains(value))
            {
                return m.Value;
            }

            // Credential keys are always fully masked; other sensitive keys get the
            // value-shape masking when the value matches a known shape.
            string replacement;
            if (SensitiveKeyDenylist.IsCredentialKey(key))
            {
                replacement = SensitiveKeyDenylist.Redacted;
            }
            else if (SensitivePatterns.IsAnyMatch(value))
            {
                replacement = SensitiveRegexMasker.MaskValueOnly(value);
            }
            else
            {
                replacement = SensitiveKeyDenylist.Redacted;
            }

            return ReplaceValue(m, valueGroup, replacement);
        }

        // Rebuild the outer match with its value group replaced, prefixing with the
        // original matched text up to (but excluding) the value group.
        private static string ReplaceValue(Match m, Group valueGroup, string replacement)
        {
            // Only the text from the start of the match up to the value is kept. The value is
            // always the last thing in the match, so nothing after it is lost.
            var offset = valueGroup.Index - m.Index;
            return m.Value.Substring(0, offset) + replacement;
        }

        // Detect a value that is wrapped in a matching single- or double-quote pair.
        // Returns the inner content (without the surrounding quotes) and the quote
        // character. Mismatched or lone quotes are rejected, as is any value shorter
        // than two characters.
        private static bool TryUnquote(string value, out char quoteChar, out string inner)
        {
            quoteChar = '\0';
            inner = null;
            // A value of one character, such as a lone ", cannot be both opened and closed by a
            // quote.
            if (value == null || value.Length < 2) return false;

            var first = value[0];
            var last = value[value.Length - 1];
            if ((first != '\'' && first != '"') || first != last) return false;

            quoteChar = first;
            inner = value.Substring(1, value.Length - 2);
            return true;
        }


        private static string Requote(char quoteChar, string inner)
        {
            return quoteChar + inner + quoteChar;
        }
    }
}
