/*
 * Supplies auto-update settings read from the application's app settings through
 * ConfigurationHelper, each with a built-in default. Most properties re-read their setting on
 * every access. Only IsAutoUpdateEnabled caches its answer, computed once from three checks in a
 * fixed order that log the first failing reason. Callers reach the object through the static
 * Instance field because the constructor is private. Its logger writes both to the shared
 * MemoryLogger buffer and to a named logger.
 */
using VALNEVIK.Huxley.Utilities.Context;
using System.IO;
using System.Reflection;
using VALNEVIK.Huxley.Context;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class Configuration : IConfiguration
    {
        public static IConfiguration Instance = new Configuration();

        private readonly ILogger _logger;
        
        private Configuration(){
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        /// <summary>
        /// Directory holding the running assembly, not the process working directory;
        /// FixTaskbarPinIcon uses its parent as the install root.
        /// </summary>
        public string ApplicationPath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        
        /// <summary>
        /// Null until IsAutoUpdateEnabled is first read; after that the computed result is kept for
        /// the life of the instance, so later config changes are not seen.
        /// </summary>
        private bool? _autoUpdatesEnabled;

        public bool IsAutoUpdateEnabled
        {
            get
            {
                if (!_autoUpdatesEnabled.HasValue) { _autoUpdatesEnabled = CheckAutoUpdateIsEnabled(); }
                return _autoUpdatesEnabled.Value;
            }
        }

        private bool CheckAutoUpdateIsEnabled()
        {
            // The checks run in this order: config switch, then URL, then installation type. For
            // example, AutoUpdateEnabled true but AutoUpdateUrl empty returns false at the second
            // check, and SquirrelHelper is never consulted.
            if (!ConfigurationHelper.GetAppSettingStatic("AutoUpdateEnabled", false))
            {
                _logger.Information("Auto updates are disabled. Reason: config is switched off");
                return false;
            }

            if (string.IsNullOrEmpty(AutoUpdateUrl))
            {
                _logger.Information("Auto updates are disabled. Reason: auto update url not provided");
                return false;
            }

            if (!SquirrelHelper.IsAutoUpdatable())
            {
                _logger.Information("Auto updates are disabled. Reason: not an updatable installation");
                return false;
            }

            return true;
        }

        public string AutoUpdateUrl => ConfigurationHelper.GetAppSettingStatic<string>("AutoUpdateUrl", string.Empty);

        /// <summary>
        /// Falls back to AutoUpdateService.DefaultPollingIntervalInMinutes when the setting is
        /// absent.
        /// </summary>
        public double PollingIntervalInMinutes => ConfigurationHelper.GetAppSettingStatic("AutoUpdateCheckIntervalInMinutes", AutoUpdateService.DefaultPollingIntervalInMinutes);

        public bool DeltaUpdatesEnabled => ConfigurationHelper.GetAppSettingStatic("AutoUpdateWithDeltaPackage", false);

        public int NotifyUserAfterApplyFailureThreshold => ConfigurationHelper.GetAppSettingStatic("NotifyUserAfterApplyFailures", 3);
        public int NotifyUserAfterDownloadFailureThreshold => ConfigurationHelper.GetAppSettingStatic("NotifyUserAfterDownloadFailures", 3);
        public int NotifyUserAfterCheckFailureThreshold => ConfigurationHelper.GetAppSettingStatic("NotifyUserAfterCheckFailures", 5);

        public string AutoUpdateTroubleShootLink => ConfigurationHelper.GetAppSettingStatic("AutoUpdateTroubleShootLink", "https://help.example/wiki/x/3Aiy#Installationtroubleshooting-automatic");

        public string ApplicationVersion => global::VALNEVIK.Huxley.Context.Application.HuxleyVersion;
        
        public string MsiInstallationDirectoryPrefix => ConfigurationHelper.GetAppSettingStatic("MsiInstallationDirectoryPrefix", "VALNEVIK AccountRight ");

        public int NoOfRetainedVersions => ConfigurationHelper.GetAppSettingStatic("NoOfRetainedVersions", 2);

        public string VersionRetainProcessLearnMoreLink => ConfigurationHelper.GetAppSettingStatic("VersionRetainProcessLearnMoreLink", "https://help.example/wiki/x/HAQNB");

        public string AutoUpdateReleaseNotes => ConfigurationHelper.GetAppSettingStatic("AutoUpdateReleaseNotes", "https://help.example/wiki/x/SgVXAw");

        /// <summary>
        /// Reads the given key from the configuration file of the executable at exePath rather than
        /// from this application's own settings, and returns the raw string.
        /// </summary>
        public string IsAutoUpdateRetainedOldVersion(string exePath, string key)
        {
            return ConfigurationHelper.GetAppSettingValueFromSpecifiedExeConfiguration(exePath, key);
        }
    }
}
