using System;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public interface ITemplateFilesCopier
    {
        /// <summary>
        /// Copies the files matching filter from the application's srcSubFolder into the company
        /// templates folder, tracking their hashes in hashFileName.
        /// </summary>
        void CopyFiles(string srcSubFolder, string filter, string hashFileName);
        void CopyFiles(string srcSubFolder, string filter, string hashFileName, AppContextType appContextType, Version syncVersion);
    }
}
