namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// Ordered pipeline of maskers applied to log text before output: the value-shape
    /// masking of <see cref="SensitiveRegexMasker"/> first, then the key=value masking of
    /// <see cref="KeyValueInTextMasker"/>.
    /// </summary>
    /// <remarks>
    /// Extension: Add new maskers by creating a new
    /// <see cref="IValueMasker"/> implementation, added to <see cref="Pipeline"/>.
    /// </remarks>
    internal static class SensitiveMaskingPipeline
    {
        /// <summary>
        /// The order matters: value shapes are masked before key=value parsing, and key=value
        /// handles what is left, including the [Masked] values the first pass produced.
        /// </summary>
        private static readonly IValueMasker[] Pipeline = new IValueMasker[]
        {
            SensitiveRegexMasker.Instance,
            KeyValueInTextMasker.Instance,
        };

        /// <summary>
        /// Apply the pipeline to the input. Null or empty input is returned as-is.
        /// </summary>
        public static string Mask(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var working = input;
            foreach (var masker in Pipeline)
            {
                // Each masker receives the previous masker's output.
                working = masker.Apply(working);
            }

            return working;
        }
    }
}
