namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// Whether the library browser may show the online library.
    /// </summary>
    public enum LibraryBrowserAllowOnlineState
    {
        Available,
        Disabled
    }
}
