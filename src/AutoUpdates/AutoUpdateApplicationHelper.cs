/*
 * Finds the updater program's install folder from the current user's Windows uninstall entry and
 * starts the executable there. It also reads the app setting that says whether the old version is
 * retained.
 */
using System.Diagnostics;
using System.IO;
using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class AutoUpdateApplicationHelper
    {
        private readonly Process _process;
        private readonly IRegistry _registry;

        /// <summary>
        /// Registry and process can be injected; otherwise the current-user hive and a new Process
        /// are used, and that one Process object is reused on every launch.
        /// </summary>
        public AutoUpdateApplicationHelper(IRegistry registry = null, Process process = null)
        {
            _registry = registry ?? new Registry(Microsoft.Win32.Registry.CurrentUser);
            _process = process ?? new Process();
        }

        public bool IsAutoUpdateRetainedVersion()
        {
            return ConfigurationHelper.GetAppSettingStatic<bool>("IsAutoUpdateRetainedOldVersion", false);
        }

        public bool IsAutoUpdaterInstalled()
        {
            var installLocation = GetRegistryInstallLocation();
            return installLocation != null;
        }

        private string GetRegistryInstallLocation()
        {
            string subkey = Path.Combine(
                "SOFTWARE",
                @"Microsoft\Windows\CurrentVersion",
                "Uninstall",
                HuxleyConstants.AccountRightUnInstallerProductKey);

            // A null registry, a missing key or a missing InstallLocation value all give null,
            // which counts as not installed and makes LaunchAutoUpdater return false.
            return _registry?.GetRegistrySubKey(subkey)?.GetValue("InstallLocation")?.ToString();
        }

        public bool LaunchAutoUpdater()
        {
            var installLocation = GetRegistryInstallLocation();
            if (installLocation == null)
                return false;

            var programLocation = Path.Combine(installLocation, HuxleyConstants.HuxleyExecutableName);
            _process.StartInfo = new ProcessStartInfo(programLocation);
            return _process.Start();
        }
    }
}
