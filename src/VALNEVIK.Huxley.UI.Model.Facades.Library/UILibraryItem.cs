namespace VALNEVIK.Huxley.UI.Model.Facades.Library
{
    /// <summary>
    /// A company file listed in a library.
    /// </summary>
    public class UILibraryItem
    {
        public string FileName { get; set; }

        public string DisplayName { get; set; }
    }
}
