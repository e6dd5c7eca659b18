/*
 * Keeps a runnable copy of the previous application version after an update.
 * BackUpLatestHuxleyVersion copies the installed packages and the RELEASES manifest into a backup
 * folder. Later, RetainVersion checks that backup and extracts the old package into a
 * version-named folder under the installation path. It then points the per-version registry key's
 * default value at that folder and edits the retained executable's app settings. When a retain
 * step fails, it records a process status in the store and rethrows, so the later steps do not
 * run. RemoveRetainedVersionResources undoes the folder and registry changes unless a product
 * entry exists for the folder name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.UI.Framework;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.VersionIndependent.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using VALNEVIK.Huxley.Application.AutoUpdates.Common;
using Squirrel;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class RetainVersionService : IRetainVersionService
    {
        private readonly IFileSystem _fileSystem;
        private readonly IConfiguration _configuration;
        private readonly IRetryAction _retryAction;
        private readonly ITelemetryTracker _telemetryTracker;
        private readonly ILogger _logger;
        private readonly IRegistry _registry;
        private readonly INetworkLibraryInfoProvider _networkLibraryInfoProvider;
        /// <summary>
        /// Receives a status record whenever a retain step fails. It is disposed when the backed-up
        /// package and the RELEASES file do not match.
        /// </summary>
        private readonly IRetainOldVersionProcessStatusStore _retainOldVersionProcessStatusStore;
        private readonly IRetainedVersionsInfoProvider _retainedVersionsInfoProvider;
        private readonly IReleasesEntryInfoProvider _releasesEntryInfoProvider;
        private readonly IValnevikInstallationLocationAbstraction _valnevikInstallationLocationAbstraction;
        private readonly ISquirrelPackageExtractor _squirrelPackageExtractor;
        /// <summary>
        /// Filled in by ExecuteAndLogTimeTaken with the operation name and the elapsed seconds,
        /// e.g. "Time taken for CreateRegistry: 1.25s".
        /// </summary>
        private const string TimeTakenInSecondsLogMessageFormat = "Time taken for {0}: {1}s";
        public RetainVersionService(IFileSystem fileSystem,
            IConfiguration configuration,
            IRetryAction retryAction,
            IRegistry registry,
            INetworkLibraryInfoProvider networkLibraryInfoProvider,
            IRetainedVersionsInfoProvider retainedVersionsInfoProvider,
            IRetainOldVersionProcessStatusStore retainOldVersionProcessStatusStore,
            ITelemetryTracker telemetryTracker,
            IReleasesEntryInfoProvider releasesEntryInfoProvider,
            IValnevikInstallationLocationAbstraction valnevikInstallationLocationAbstraction,
            ISquirrelPackageExtractor squirrelPackageExtractor = null)
        {
            _fileSystem = fileSystem;
            _configuration = configuration;
            _retryAction = retryAction;
            _registry = registry;
            _telemetryTracker = telemetryTracker;
            _networkLibraryInfoProvider = networkLibraryInfoProvider;
            _retainedVersionsInfoProvider = retainedVersionsInfoProvider;
            _retainOldVersionProcessStatusStore = retainOldVersionProcessStatusStore;
            _releasesEntryInfoProvider = releasesEntryInfoProvider;
            _valnevikInstallationLocationAbstraction = valnevikInstallationLocationAbstraction;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
            // Callers may pass null to get the default extractor, which is built on the same file
            // system and retry helper.
            _squirrelPackageExtractor = squirrelPackageExtractor ?? new SquirrelPackageExtractor(_fileSystem, _retryAction);
        }

        /// <summary>
        /// Sets the default value of the Major.Minor registry key to the retained folder path with
        /// a trailing backslash; e.g. version 3.4 writes to the key ending in \3.4. The write runs
        /// through the retry helper, and a final failure is logged and rethrown.
        /// </summary>
        public void CreateRegistry(HuxleyVersion version)
        {
            ErrorIfThrows(() =>
            {
                _retryAction.Retry(() =>
                {
                    ExecuteAndLogTimeTaken(() =>
                    {
                        var productVersion = $"{version.Major}.{version.Minor}";
                        var registryKey = _registry.CreateSubKey($@"Software\VALNEVIK\AccountRight Client\{productVersion}");
                        var appDir = $@"{GetRetainOldVersionLocation(version)}\";
                        _logger.Information($"Setting default value for Install Key: {appDir}");
                        registryKey.SetValue(null, appDir);
                    }, nameof(CreateRegistry));
                }, 2);
            }, $"Unable to fix registry after retaining the version {version.PackageVersion}");
        }

        public async Task RetainVersion(HuxleyVersion currentVersion, HuxleyVersion updatedVersion)
        {
            // Nothing is retained without a network setup, or for a version whose major or minor
            // part is zero or less; e.g. 0.9 returns at once.
            if (!_networkLibraryInfoProvider.IsNetworkSetUp() || currentVersion.Major <= 0 || currentVersion.Minor <= 0)
            {
                return;
            }
            // Null when ApplicationPath is empty. Otherwise the path is built from the
            // installation location, not from ApplicationPath.
            var oldReleaseExecutable = GetRetainVersionPath(_configuration.ApplicationPath, currentVersion, "Huxley.Application.exe");
            // A retained copy is already configured, so only the registry is re-pointed. A failure
            // there records UpdateRegistryKey status before rethrowing.
            if (_retainedVersionsInfoProvider.RetainedAppSettingExists(oldReleaseExecutable))
            {
                _logger?.Information($"Found an existing retained version: {currentVersion.PackageVersion}. Updating registry keys.");
                RetainOldVersionAction(() => { CreateRegistry(currentVersion); }, () => SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.UpdateRegistryKey, 1, currentVersion));
                return;
            }
            // Skips when the version was retained before (settings or product entry present), or
            // when the info provider reports that it need not be kept for this update.
            if (HasAlreadyRetained(currentVersion) || _retainedVersionsInfoProvider.CanVersionBeSkippedToRetain(currentVersion, updatedVersion))
            {
                return;
            }
            _logger?.Information($"Attempt to retain major version {currentVersion.PackageVersion}");
            // Extraction needs a backed-up package for this version that the RELEASES file names.
            // Otherwise the status store is disposed and the method returns without retaining.
            if (!IsPackageAndReleasesFileCorrect(currentVersion))
            {
               _retainOldVersionProcessStatusStore.DisposeStore(_retryAction);
            _logger?.Information($"Either one or both of package: {currentVersion.PackageVersion} and/or RELEASES file are missing, or mismatched");
               return;
            }
            // Order matters, because the registry and app-config steps act on the extracted
            // folder. A failing step saves its own process value with attempt count 1 and
            // rethrows, so the later steps and the success telemetry are skipped.
            await RetainOldVersionAction(async () => { await ExtractNugetPackageAndCopyToRetainLocation(currentVersion); }, 
                () => SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.NugetPackageExtraction, 1, currentVersion));
            RetainOldVersionAction(() => { CreateRegistry(currentVersion); }, 
                () => SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.UpdateRegistryKey, 1, currentVersion));
            RetainOldVersionAction(() => { UpdateRetainedVersionAppConfig(currentVersion); }, 
                () => SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue.UpdateAppConfig, 1, currentVersion));
            // Reached only when all three steps succeeded.
            _telemetryTracker?.TrackSuccessfulRetainedOlderVersion();
        }

        /// <summary>
        /// Extracts the backed-up package for the version directly into the retain folder. On any
        /// failure, a partly written folder is deleted before the exception is rethrown.
        /// </summary>
        public async Task ExtractNugetPackageAndCopyToRetainLocation(HuxleyVersion version)
        {
            string retainOldVersionLocation = GetRetainOldVersionLocation(version);
            // Null if no backup file matches. RetainVersion checks this through
            // IsPackageAndReleasesFileCorrect before calling here.
            string package = GetNugetPackagePath(version);
            _logger.Information($"Extracting nupkg to retain location: {retainOldVersionLocation} ");
            try
            {
                await ExecuteAndLogTimeTaken(async () =>
                {
                    await _squirrelPackageExtractor.ExtractAsync(package, retainOldVersionLocation);
                }, nameof(ExtractNugetPackageAndCopyToRetainLocation));
            }
            catch (Exception)
            {
                if (_fileSystem.DirectoryExists(retainOldVersionLocation))
                {
                    await _fileSystem.DeleteDirectoryWithContentAsync(retainOldVersionLocation);
                }
                throw;
            }
        }

        /// <summary>
        /// Copies every .nupkg and the RELEASES manifest from the packages folder next to the
        /// application folder into packages\OlderVersion. This lets a later RetainVersion extract
        /// the version that is installed now. Does nothing without a network setup.
        /// </summary>
        public async Task BackUpLatestHuxleyVersion()
        {
            if (!_networkLibraryInfoProvider.IsNetworkSetUp())
            {
                return;
            }
            await ExecuteAndLogTimeTaken(async () =>
            {
                // Uses the parent of ApplicationPath, so for C:\App\app-2.5.0 the packages folder
                // is C:\App\packages.
                var packagesPath = Path.Combine(_fileSystem.GetParentDirectory(_configuration.ApplicationPath), "packages");
                var releasesManifestPath = Path.Combine(packagesPath, "RELEASES");
                // The file list is read once, outside the retry, so each attempt copies the same
                // set.
                var packages = _fileSystem.GetFiles(packagesPath, "*.nupkg", false);
                string packagesBackUpPath = GetPackagesBackUpFolder();
                await _retryAction.Retry(async () =>
                {
                    // Each attempt starts from an empty backup folder, so files from an earlier
                    // backup or a failed attempt are not left beside the new ones.
                    if (_fileSystem.DirectoryExists(packagesBackUpPath))
                    {
                        await _fileSystem.DeleteDirectoryWithContentAsync(packagesBackUpPath);
                    }
                    _fileSystem.CreateDirectory(packagesBackUpPath);
                    foreach (var package in packages)
                    {
                        var fileName = Path.GetFileName(package);
                        _logger.Information($"Backing up package : {fileName}");
                        _fileSystem.CopyFile(Path.Combine(package), Path.Combine(packagesBackUpPath, fileName), true);
                    }
                    // The manifest is optional here; a missing one later makes
                    // IsPackageAndReleasesFileCorrect return false.
                    if (_fileSystem.FileExists(releasesManifestPath))
                    {
                        _fileSystem.CopyFile(releasesManifestPath, Path.Combine(packagesBackUpPath, "RELEASES"), true);
                    }
                }, 2);
            }, nameof(BackUpLatestHuxleyVersion));
            // Reached only when the copy did not throw.
            _telemetryTracker?.TrackSuccessfulBackupCurrentVersion();
        }

        /// <summary>
        /// True if the info provider reports settings for the retained executable path, or a
        /// product entry for the prefixed Major.Minor folder name.
        /// </summary>
        public bool HasAlreadyRetained(HuxleyVersion version)
        {
            var oldReleaseExecutable = GetRetainVersionPath(_configuration.ApplicationPath, version, "Huxley.Application.exe");
            var retainedVersionFolderName = GetRetainedApplicationFolderName(version);
            return _retainedVersionsInfoProvider.RetainedAppSettingExists(oldReleaseExecutable) ||
                   _retainedVersionsInfoProvider.RetainedProductEntryExists(retainedVersionFolderName);
        }

        /// <summary>
        /// Marks the retained copy's settings so it runs with auto update off, uses the version in
        /// its folder name and flags itself as a retained old version. Runs through the retry
        /// helper; a final failure is logged and rethrown.
        /// </summary>
        public void UpdateRetainedVersionAppConfig(HuxleyVersion version)
        {
            _logger.Information("Start updating AppConfig of retained old version");
            ErrorIfThrows(() =>
            {
                _retryAction.Retry(() =>
                {
                    ExecuteAndLogTimeTaken(() =>
                    {
                        ConfigurationHelper.SetAppSettingsToSpecifiedExeConfiguration(
                            GetRetainVersionPath(_configuration.ApplicationPath, version, "Huxley.Application.exe"), new[]
                            {
                        new KeyValuePair<string, string>("AutoUpdateEnabled", "false"),
                        new KeyValuePair<string, string>("UseAppVersionInFolderName", "true"),
                        new KeyValuePair<string, string>("IsAutoUpdateRetainedOldVersion", "true"),
                            });
                    }, nameof(UpdateRetainedVersionAppConfig));
                }, 2);
            }, $"Unable to update retained version AppConfig after retaining the version {version.PackageVersion}");
        }

        /// <summary>
        /// Builds a status record from the failed step, the attempt count and the package version
        /// string, and hands it to the store. In this class it is called only from the failure
        /// handlers in RetainVersion.
        /// </summary>
        public void SetRetainOldVersionProcessStatus(RetainOldVersionProcessValue processValue, int attemptCount, HuxleyVersion version)
        {
            RetainOldVersionProcessStatus retainOldVersionProcessStatus = new RetainOldVersionProcessStatus
            {
                ProcessValue = processValue,
                AttemptCount = attemptCount,
                Version = version.PackageVersion
            };
            _logger.Information(
                $"A failure occurred during retain older version process. Saving progress info. ProcessValue - {retainOldVersionProcessStatus.ProcessValue}, Version - {retainOldVersionProcessStatus.Version}");
            _retainOldVersionProcessStatusStore.SetRetainOldVersionProcessStatus(retainOldVersionProcessStatus);
            _logger.Information(
                $"Retain older version progress info saved successfully. ProcessValue - {retainOldVersionProcessStatus.ProcessValue}, Version - {retainOldVersionProcessStatus.Version}");
        }

        /// <summary>
        /// Leaves everything in place while a product entry exists for the folder name. Otherwise
        /// it deletes the retained folder first and then reverts the registry key.
        /// </summary>
        public async Task RemoveRetainedVersionResources(HuxleyVersion version)
        {
            var retainedVersionFolderName = GetRetainedApplicationFolderName(version);
            if (_retainedVersionsInfoProvider.RetainedProductEntryExists(retainedVersionFolderName))
            {
                return;
            }
            await RemoveRetainedVersionFolder(version);
            RevertRegistryEntry(version);
        }

        private async Task RemoveRetainedVersionFolder(HuxleyVersion version)
        {
            var retainedVersionFolderLocation = GetRetainOldVersionLocation(version);
            // A missing folder is not an error; there is nothing to delete.
            if (!_fileSystem.DirectoryExists(retainedVersionFolderLocation))
            {
                return;
            }
            _logger.Information($"Removing retained version folder: {retainedVersionFolderLocation}.");
            await ErrorIfThrows(async () =>
            {
                await _retryAction.Retry(async () => { await _fileSystem?.DeleteDirectoryWithContentAsync(retainedVersionFolderLocation); }, 2);
            }, $"Unable to remove retained version folder: {retainedVersionFolderLocation}.");
        }

        /// <summary>
        /// Undoes CreateRegistry. CreateSubKey opens the key or creates it empty. An unset default
        /// value means the key was never pointed anywhere, so the method returns.
        /// </summary>
        private void RevertRegistryEntry(HuxleyVersion version)
        {
            var productVersion = $"{version.Major}.{version.Minor}";
            var appDir = $"{SquirrelHelper.GetPathForVersion(version)}\\";
            var keyName = $@"Software\VALNEVIK\AccountRight Client\{productVersion}";
            var registryKey = _registry.CreateSubKey(keyName);
            if (registryKey.GetValue(null) == null)
            {
                return;
            }

            // If the normal install folder for this version is gone, the key is deleted outright.
            // Otherwise its default value is restored to that folder with a trailing backslash.
            if (!_fileSystem.DirectoryExists(appDir))
            {
                ErrorIfThrows(() =>
                {
                    _retryAction.Retry(() =>
                    {
                        ExecuteAndLogTimeTaken(() =>
                        {
                            _registry.DeleteSubKey(keyName);
                        }, "DeleteRegistryEntry");
                    }, 2);
                }, $"Unable to delete the registry entry for: {productVersion}.");
                return;
            }
            
            ErrorIfThrows(() =>
            {
                _retryAction.Retry(() =>
                {
                    ExecuteAndLogTimeTaken(() =>
                    {
                        registryKey.SetValue(null, appDir);
                    }, nameof(RevertRegistryEntry));
                }, 2);
            }, $"Unable to revert the registry entry for: {productVersion}.");
        }
        
        /// <summary>
        /// Configured prefix plus Major.Minor; e.g. prefix P and version 2.5.1 give P2.5.
        /// </summary>
        private string GetRetainedApplicationFolderName(HuxleyVersion version)
        {
            return $"{_configuration.MsiInstallationDirectoryPrefix}{version.Major}.{version.Minor}";
        }
        
        /// <summary>
        /// applicationPath only gates the result: null or empty gives null, otherwise the file name
        /// is joined to the retain folder.
        /// </summary>
        private string GetRetainVersionPath(string applicationPath, HuxleyVersion version, string fileName)
        {
            return string.IsNullOrEmpty(applicationPath) ? null : Path.Combine(GetRetainOldVersionLocation(version), fileName);
        }
        
        private string GetPackagesBackUpFolder()
        {
            return Path.Combine(_fileSystem.GetParentDirectory(_configuration.ApplicationPath), "packages", 
                "OlderVersion");
        }

        /// <summary>
        /// Joins the installation path with the prefixed Major.Minor folder name. Extraction,
        /// registry and removal all use it, so they act on the same folder.
        /// </summary>
        private string GetRetainOldVersionLocation(HuxleyVersion version)
        {
            return Path.Combine(_valnevikInstallationLocationAbstraction.GetInstallationPath(), GetRetainedApplicationFolderName(version));
        }

        private string GetNugetPackagePath(HuxleyVersion version)
        {
            // Matches PackageVersion as a substring of each full path and returns the first hit,
            // or null when the backup folder holds no match.
            var nugetPackages = _fileSystem.GetFiles(GetPackagesBackUpFolder(), "*.nupkg", false);
            return nugetPackages.FirstOrDefault(x => x.Contains(version.PackageVersion));
        }

        private string GetReleasesFilePath()
        {
            // Returns the first RELEASES file in the backup folder, or null.
            var releasesManifests = _fileSystem.GetFiles(GetPackagesBackUpFolder(), "RELEASES", false);
            return releasesManifests.FirstOrDefault();
        }

        private string GetReleasesFilePackageName(string releasesFile)
        {
            // Reads the manifest as UTF-8 and returns the file name of the parsed entry, or null
            // when no entry was parsed.
            var content = _fileSystem?.ReadFile(releasesFile, Encoding.UTF8);
            var releaseEntry = _releasesEntryInfoProvider?.ParseReleasesEntry(content);
            return releaseEntry == null ? null : releaseEntry.Filename;
        }

        /// <summary>
        /// Valid only if both files exist and the package path contains the file name the RELEASES
        /// entry names. For example, an entry naming X-2.5.0-full.nupkg matches
        /// ...\OlderVersion\X-2.5.0-full.nupkg, but not a backup that holds only
        /// X-2.6.0-full.nupkg.
        /// </summary>
        public bool IsPackageAndReleasesFileCorrect(HuxleyVersion version)
        {
            var packageFilePath = GetNugetPackagePath(version);
            var releasesFilePath = GetReleasesFilePath();
            if (packageFilePath == null || releasesFilePath == null)
            {
                return false;
            }
            var packageName = GetReleasesFilePackageName(releasesFilePath);
            if (string.IsNullOrEmpty(packageName) || !packageFilePath.Contains(packageName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a step. On failure it calls the handler, which saves progress, and then rethrows
        /// the original exception with its stack. The async overload does the same after awaiting.
        /// </summary>
        private void RetainOldVersionAction(Action action, Action exceptionHandler)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
                exceptionHandler();
                throw;
            }
        }
        private async Task RetainOldVersionAction(Func<Task> action, Action exceptionHandler)
        {
            try
            {
               await action();
            }
            catch (Exception)
            {
                exceptionHandler();
                throw;
            }
        }
        
        /// <summary>
        /// Logs the elapsed seconds only when the action returns; a throw skips the log and
        /// propagates.
        /// </summary>
        private void ExecuteAndLogTimeTaken(Action action, string operationName)
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            action();
            watch.Stop();
            _logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));
        }
        
        private async Task ExecuteAndLogTimeTaken(Func<Task> action, string operationName)
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            await action();
            watch.Stop();
            _logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));
        }

        /// <summary>
        /// Logs the message with the exception and rethrows, so callers still see the failure.
        /// </summary>
        private void ErrorIfThrows(Action action, string message)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                _logger.ErrorException($"{message}:", e);
                throw;
            }
        }

        private async Task ErrorIfThrows(Func<Task> action, string message)
        {
            try
            {
                await action();
            }
            catch (Exception e)
            {
                _logger.ErrorException($"{message}:", e);
                throw;
            }
        }
    }
}
