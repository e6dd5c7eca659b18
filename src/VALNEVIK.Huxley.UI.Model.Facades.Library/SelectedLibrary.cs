namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// The library that the library browser opens on.
    /// </summary>
    public enum SelectedLibrary
    {
        MyFile,
        MyCompanyFiles,
        Local,
        Online
    }
}
