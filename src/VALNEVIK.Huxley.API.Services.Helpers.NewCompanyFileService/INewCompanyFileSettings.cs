using System;

namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    /// <summary>
    /// The company file that the new company file wizard created.
    /// </summary>
    public interface INewCompanyFileSettings
    {
        string CreatedFilePath { get; }

        string DatabaseFileName { get; }

        Guid OnlineCompanyFileId { get; }
    }
}
