using System;
using VALNEVIK.Huxley.UI.Model.Facades.Library;

namespace VALNEVIK.Huxley.UI.Controllers.Welcome
{
    /// <summary>
    /// The choice made in the Welcome window, with the company file it names, if any.
    /// </summary>
    public class WelcomeSelectionInformation
    {
        public WelcomeSelection SelectedOption { get; set; }

        public string FileName { get; set; }

        public string FileDisplayName { get; set; }

        public Guid? FileId { get; set; }

        public bool IsOnline { get; set; }

        public bool SelectedInLibraryBrowser { get; set; }

        /// <summary>The library item the library browser opens on.</summary>
        public UILibraryItem DefaultLibraryItem { get; set; }
    }
}
