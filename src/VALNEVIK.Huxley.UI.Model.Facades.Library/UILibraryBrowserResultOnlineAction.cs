/*
 * Lists the actions a user can choose from the online library browser.
 */
namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    public enum UILibraryBrowserResultOnlineAction
    {
        CreateNew,
        LocalOnlineCompanyFileSelected,
        OnlineCompanyFileSelected,
        Restore,
        UploadOfflineCompanyFile
    }
}
