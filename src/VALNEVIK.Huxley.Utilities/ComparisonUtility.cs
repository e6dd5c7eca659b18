namespace VALNEVIK.Huxley.Utilities
{
    public static class ComparisonUtility
    {
        /// <summary>
        /// False when the value is null.
        /// </summary>
        public static bool IsEqual(bool? value, bool other)
        {
            return value.HasValue && value.Value == other;
        }
    }
}
