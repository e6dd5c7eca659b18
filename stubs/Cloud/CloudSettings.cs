// Stand-in for the cloud services: where this machine keeps what the cloud would hold.
using System;
using System.Configuration;
using System.IO;

namespace Cloud
{
    /// <summary>
    /// The folder that holds the cloud's company files and sign-in state, from the app setting
    /// CloudFolder (default: the user's local data folder).
    /// </summary>
    public static class CloudSettings
    {
        public static string Folder
        {
            get
            {
                var folder = ConfigurationManager.AppSettings["CloudFolder"];
                return string.IsNullOrWhiteSpace(folder)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VALNEVIK", "Cloud")
                    : Environment.ExpandEnvironmentVariables(folder);
            }
        }
    }
}
