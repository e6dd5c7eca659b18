namespace VALNEVIK.Huxley.UI.Controllers.Welcome
{
    /// <summary>
    /// What the user chose in the Welcome window.
    /// </summary>
    public enum WelcomeSelection
    {
        NotSet,
        Library,
        NewCompanyFile,
        Restore,
        OpenCompanyFile,
        SelectOnlineCompanyFile,
        Migrate,
        UploadOfflineFile,
        ExitApplication
    }
}
