namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// A choice made in the online library.
    /// </summary>
    public class UILibraryBrowserResultOnline : UILibraryBrowserResult
    {
        public UILibraryBrowserResultOnlineAction Action { get; set; }
    }
}
