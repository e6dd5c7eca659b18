namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// One stage of the masking pipeline.
    /// </summary>
    internal interface IValueMasker
    {
        string Apply(string input);
    }
}
