namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// The company file chosen in the library browser: a local path, or a file in a server library.
    /// </summary>
    public class UILibraryBrowserResult
    {
        public string DisplayName { get; set; }

        public string FileName { get; set; }

        public bool IsLocalAccessMode { get; set; }

        public string RelativePath { get; set; }

        public string ServerAddress { get; set; }

        public string ServerPort { get; set; }
    }
}
