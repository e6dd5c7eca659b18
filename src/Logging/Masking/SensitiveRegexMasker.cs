/*
 * Runs log text through an ordered list of RegexMasker stages, each stage's output being the next
 * one's input, so later patterns see text that earlier stages already replaced with [Masked].
 * Instance is the shared entry point, and MaskValueOnly lets the key=value masker reuse the same
 * chain on a single value. The stages go from emails, file paths and server names through bearer
 * and JWT tokens to banking, identity and phone numbers, with IPv4 last.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    internal sealed class SensitiveRegexMasker : IValueMasker
    {
        public static readonly SensitiveRegexMasker Instance = new SensitiveRegexMasker();

        private SensitiveRegexMasker()
        {
        }

        public string Apply(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var working = input;
            // Pipeline is read at call time, so Instance being built before the static Pipeline
            // field is assigned does no harm.
            foreach (var masker in Pipeline)
            {
                working = masker.Apply(working);
            }

            return working;
        }

        // Keep the 'Bearer' scheme keyword intact while masking the credential.
        private static readonly MatchEvaluator BearerSchemeKeepKeyword =
            m => m.Groups[1].Value + " " + SensitiveKeyDenylist.Redacted;

        internal static string MaskValueOnly(string value) => Instance.Apply(value);

        // Keeps the first character, the character before '@' and the domain.
        private static readonly MatchEvaluator EmailPartialMaskEvaluator = m =>
        {
            var s = m.Value;
            var atIdx = s.IndexOf('@');
            // An '@' at index 0 or none at all leaves nothing to keep in front, so the match is
            // returned unchanged.
            if (atIdx < 1)
            {
                return s;
            }

            var first = s[0];
            var tail = s.Substring(atIdx);
            var justBeforeAt = s[atIdx - 1];
            return first.ToString() + ".." + justBeforeAt + tail;
        };

        private static readonly MatchEvaluator ServerNameKeepWrapper = _ => "server '" + SensitiveKeyDenylist.Redacted + "'";

        // Windows system profile directory names kept verbatim under C:\Users\<name>
        // masking; they do not identify a user.
        private static readonly HashSet<string> WindowsSystemProfileNames =
            new HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
            {
                "Public",
                "Default",
            };

        private static readonly MatchEvaluator FilePathUsersDirectoryKeepPrefix = m =>
        {
            // Group 1 is the "C:\Users\" prefix and group 2 the profile folder name, so
            // "C:\Users\someone\file" becomes "C:\Users\[Masked]\file".
            var directoryName = m.Groups[2].Value;

            // System profile directories are kept; any other profile directory name
            // is a user identifier and is masked.
            if (WindowsSystemProfileNames.Contains(directoryName))
            {
                return m.Value;
            }

            return m.Groups[1].Value + SensitiveKeyDenylist.Redacted;
        };

        /// <summary>
        /// Static fields initialize in textual order, so this array must stay below the evaluators
        /// it uses; moved above them, it would capture null evaluators.
        /// </summary>
        private static readonly IValueMasker[] Pipeline = new IValueMasker[]
        {
            // 1. Sensitive PII -- mask even isolated emails
            new RegexMasker(SensitivePatterns.Email, EmailPartialMaskEvaluator),
            new RegexMasker(SensitivePatterns.FilePathUsers, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.FilePathMyox, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.FilePathUsersDirectory, FilePathUsersDirectoryKeepPrefix),
            new RegexMasker(SensitivePatterns.UserDetails, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.ServerName, ServerNameKeepWrapper),

            // 2. Tokens and Credentials
            new RegexMasker(SensitivePatterns.Jwt, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.Bearer, BearerSchemeKeepKeyword),
            new RegexMasker(SensitivePatterns.JwtPrefix, RegexMasker.RedactAll),

            // 3. Banking (AU/NZ) IDs and Numbers
            new RegexMasker(SensitivePatterns.AuBsbAccount, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.AuBsbKeyword, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.AuNzPhone, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.AuAbn, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.AuTfn, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.NzIrd, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.UsSsn, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.SerialNumber, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.LongDigits, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.HexSecret, RegexMasker.RedactAll),
            new RegexMasker(SensitivePatterns.Ipv4, RegexMasker.RedactAll)
        };
    }
}
