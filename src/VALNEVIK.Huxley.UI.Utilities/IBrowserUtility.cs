namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Tells which web browser the user's links open in.
    /// </summary>
    public interface IBrowserUtility
    {
        WebBrowserInfo GetDefaultWebBrowser();
    }
}
