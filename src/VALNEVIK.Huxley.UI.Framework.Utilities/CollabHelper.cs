using VALNEVIK.Huxley.Utilities.Win32;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Opens the web pages of the cloud services.
    /// </summary>
    public static class CollabHelper
    {
        public static void LaunchWebsite(string url)
        {
            Win32Wrapper.LaunchWebBrowser(url);
        }
    }
}
