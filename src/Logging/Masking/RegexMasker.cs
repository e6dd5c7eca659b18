using System;
using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// Applies a single regex with a match evaluator to an input string. Used for value-shape
    /// matching where the redaction is unconditional -- the key name isn't a signal at all.
    /// </summary>
    internal sealed class RegexMasker : IValueMasker
    {
        private readonly Regex _regex;
        private readonly MatchEvaluator _transform;

        /// <summary>
        /// Replaces the whole match with the mask literal.
        /// </summary>
        public static readonly MatchEvaluator RedactAll = _ => SensitiveKeyDenylist.Redacted;

        public RegexMasker(Regex regex, MatchEvaluator transform)
        {
            _regex = regex;
            _transform = transform;
        }

        public string Apply(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                // The transform runs on every match, left to right.
                return _regex.Replace(input, _transform);
            }
            catch (RegexMatchTimeoutException)
            {
                // As in KeyValueInTextMasker, a timeout replaces the whole input with the mask.
                return SensitiveKeyDenylist.Redacted;
            }
        }
    }
}
