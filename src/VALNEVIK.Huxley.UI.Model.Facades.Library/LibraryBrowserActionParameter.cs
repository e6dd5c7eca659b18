namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// What the library browser is opened for.
    /// </summary>
    public enum LibraryBrowserActionParameter
    {
        ChangeCompanyAndLogin,
        LocalAndOnline
    }
}
