/*
 * Builds the per-user install root from the local application data folder, then Programs, then the
 * folder named by ValnevikDirectoryName. It does not check that the path exists.
 */
using System;
using System.IO;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class ValnevikInstallationLocationAbstraction : IValnevikInstallationLocationAbstraction
    {
        private const string LocalAppDataProgramsDirectoryName = "Programs";
        private const string ValnevikDirectoryName = "VALNEVIK";

        public string GetInstallationPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                LocalAppDataProgramsDirectoryName,
                ValnevikDirectoryName);
        }
    }
}
