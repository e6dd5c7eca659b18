namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateUserSettings
    {
        /// <summary>
        /// Each increment returns the new count of failures in a row for its stage.
        /// </summary>
        int IncrementErrorCount();
        void ResetErrorCount();
        int IncrementDownloadErrorCount();
        void ResetDownloadErrorCount();
        int IncrementCheckUpdateErrorCount();
        void ResetCheckUpdateErrorCount();
    }
}
