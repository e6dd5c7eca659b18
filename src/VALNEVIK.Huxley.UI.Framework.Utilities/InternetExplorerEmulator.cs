using System;
using System.IO;
using Microsoft.Win32;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Makes the web browser controls of the program render with the installed Internet
    /// Explorer's own engine instead of the old default one.
    /// </summary>
    public static class InternetExplorerEmulator
    {
        private const string InternetExplorerKey = @"Software\Microsoft\Internet Explorer";
        private const string BrowserEmulationKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Writes the emulation value of the installed version (for example 11001 for version 11)
        /// for the executable; without Internet Explorer nothing is written.
        /// </summary>
        public static void EmulateIEToLatestVersion(string executablePath)
        {
            try
            {
                string installedVersion;
                using (var key = Registry.LocalMachine.OpenSubKey(InternetExplorerKey))
                {
                    installedVersion = (key?.GetValue("svcVersion") ?? key?.GetValue("Version")) as string;
                }

                if (!Version.TryParse(installedVersion, out var version))
                {
                    Logger.Information("Internet Explorer emulation skipped: no Internet Explorer is installed.");
                    return;
                }

                using (var key = Registry.CurrentUser.CreateSubKey(BrowserEmulationKey))
                {
                    key.SetValue(Path.GetFileName(executablePath), version.Major * 1000 + 1, RegistryValueKind.DWord);
                }
            }
            catch (System.Exception ex) when (ex is UnauthorizedAccessException || ex is IOException || ex is System.Security.SecurityException)
            {
                Logger.WarningException("Internet Explorer emulation could not be set.", ex);
            }
        }
    }
}
