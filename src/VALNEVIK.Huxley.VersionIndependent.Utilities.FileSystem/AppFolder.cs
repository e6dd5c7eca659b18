/*
 * Builds the program's data folder paths from the platform's special folders. Local and Roaming
 * ignore the context and name per-user folders. Every other folder type, CompanyTemplates
 * included, gives a templates folder under the user's documents or the shared documents. The paths
 * are only built, never created.
 */
using System;
using System.IO;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    /// <summary>
    /// The program's folders under the user's and the machine's data folders.
    /// </summary>
    public static class AppFolder
    {
        private const string CompanyFolder = "VALNEVIK";
        private const string ProductFolder = "Huxley";
        private const string TemplatesFolder = "Templates";

        public static string GetAppFolderPath(AppFolderType appFolderType, AppContextType appContextType)
        {
            switch (appFolderType)
            {
                case AppFolderType.Local:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CompanyFolder, ProductFolder);
                case AppFolderType.Roaming:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), CompanyFolder, ProductFolder);
                default:
                    // Only AllUsers picks the shared documents, and Global and CurrentUser both
                    // use the user's own documents.
                    var documents = appContextType == AppContextType.AllUsers
                        ? Environment.SpecialFolder.CommonDocuments
                        : Environment.SpecialFolder.MyDocuments;
                    var root = Environment.GetFolderPath(documents);
                    // Mono knows no public documents folder; the machine's shared data folder stands in.
                    if (string.IsNullOrEmpty(root))
                    {
                        // GetFolderPath returns an empty string, not null, for a folder the
                        // platform lacks, and that is the case this check catches.
                        root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }

                    return Path.Combine(root, CompanyFolder, ProductFolder, TemplatesFolder);
            }
        }
    }
}
