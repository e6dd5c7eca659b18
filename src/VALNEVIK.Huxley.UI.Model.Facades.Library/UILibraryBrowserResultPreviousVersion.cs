namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// The file is to be opened in a previous version of the client, which replaces this one.
    /// </summary>
    public class UILibraryBrowserResultPreviousVersion : UILibraryBrowserResult
    {
    }
}
