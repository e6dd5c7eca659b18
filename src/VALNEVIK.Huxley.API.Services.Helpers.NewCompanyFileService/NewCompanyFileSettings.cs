using System;

namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    /// <summary>
    /// The company file that the new company file wizard created.
    /// </summary>
    public class NewCompanyFileSettings : INewCompanyFileSettings
    {
        public string CreatedFilePath { get; set; }

        /// <summary>The name the new file is shown by.</summary>
        public string DatabaseFileName { get; set; }

        /// <summary>Empty for a file created offline.</summary>
        public Guid OnlineCompanyFileId { get; set; }
    }
}
