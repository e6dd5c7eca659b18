namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The preferences of the user logged in to a company file.
    /// </summary>
    public interface IUserPreferences
    {
        bool ShowFieldHelp { get; }

        bool SaveWindowSizes { get; }

        bool PromptForDataBackupOnClose { get; }
    }
}
