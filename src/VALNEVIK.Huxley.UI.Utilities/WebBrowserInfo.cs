namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// A web browser and its version, empty when not known.
    /// </summary>
    public class WebBrowserInfo
    {
        public BrowserApplication BrowserApplication { get; set; }

        public string Version { get; set; } = string.Empty;
    }
}
