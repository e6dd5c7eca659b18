/*
 * Answers the checks used when deciding whether to retain installed versions. It tells whether an
 * executable's configuration sets the retained flag, whether an uninstall registry entry with a
 * given display name exists, and whether an update is far enough ahead that retaining can be
 * skipped. Each registry and configuration check logs its outcome through the dispatcher built in
 * the constructor.
 */
using System;
using System.Diagnostics;
using System.IO;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class RetainedVersionsInfoProvider : IRetainedVersionsInfoProvider
    {
        private readonly ILogger _logger;
        private readonly IConfiguration _configuration;
        private readonly IRegistry _registry;
        private const string REGISTRY_ROOT_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private const string VALUE_NAME_FILTER = "DisplayName";
        public RetainedVersionsInfoProvider(IRegistry registry, IConfiguration configuration)
        {
            _registry = registry;
            _configuration = configuration;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public bool RetainedAppSettingExists(string retainedVersionConfigPath)
        {
            const string configKey = "IsAutoUpdateRetainedOldVersion";
            // A missing or unparsable setting leaves result false, because TryParse sets false on
            // failure.
            bool.TryParse(ConfigurationHelper.GetAppSettingValueFromSpecifiedExeConfiguration(retainedVersionConfigPath, configKey), out var result);
            _logger?.Information($"Retained App Setting Exists: {result}, Path: {retainedVersionConfigPath}");
            return result;
        }
        public bool RetainedProductEntryExists(string installedName)
        {
            bool status = false;
            //Software\Microsoft\Windows\CurrentVersion\Uninstall

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // Scans every uninstall subkey in turn and stops at the first exact, case-sensitive
            // DisplayName match. Subkeys without a DisplayName are skipped, and the total scan
            // time is logged.
            IRegistry uninstallSubKey = _registry.GetRegistrySubKey(REGISTRY_ROOT_KEY);
            string[] productKeys = uninstallSubKey.GetSubKeys();
            foreach (string productKeyName in productKeys)
            {
                IRegistry registryKey = uninstallSubKey.GetRegistrySubKey(productKeyName);
                string displayName = registryKey?.GetValue(VALUE_NAME_FILTER)?.ToString();
                if ((displayName != null && displayName.Equals(installedName)) == true)
                {
                    status = true;
                    break;
                }
            }
            stopwatch.Stop();

            _logger?.Information($"Time taken to check if Retained Product Entry Exists in Registry Entry Search: {stopwatch.Elapsed.TotalSeconds}");
            _logger?.Information($"Retained Product Entry Exists: {status}, Name: {installedName}");

            return status;
        }
        /// <summary>
        /// Returns true when the update is more than NoOfRetainedVersions minor versions ahead.
        /// With a retain count of 2, going from 5.1 to 5.4 gives a difference of 3, so true, while
        /// 5.1 to 5.3 gives false. Across a major increase only the new minor counts: 5.9 to 6.3 is
        /// true and 5.9 to 6.2 is false. A lower updated major always returns false.
        /// </summary>
        public bool CanVersionBeSkippedToRetain(HuxleyVersion currentHuxleyVersion, HuxleyVersion updatedHuxleyVersion)
        {
            if (((currentHuxleyVersion.Major < updatedHuxleyVersion.Major
                 && updatedHuxleyVersion.Minor > _configuration.NoOfRetainedVersions)
                   || (currentHuxleyVersion.Major == updatedHuxleyVersion.Major
                    && updatedHuxleyVersion.Minor - currentHuxleyVersion.Minor > _configuration.NoOfRetainedVersions)))
            {
                return true;
            }

            return false;
        }
    }
}
