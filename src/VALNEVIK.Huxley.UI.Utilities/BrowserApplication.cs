/*
 * Names the browsers that BrowserUtility recognises from a registry value.
 */
namespace VALNEVIK.Huxley.UI.Utilities
{
    public enum BrowserApplication
    {
        Unknown,
        Chrome,
        Edge,
        Firefox,
        InternetExplorer,
        Opera,
        Safari
    }
}
