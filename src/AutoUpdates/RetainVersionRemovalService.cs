/*
 * Cleans up older side-by-side installs in the installation directory in two phases. Soft deletion
 * finds prefixed version folders whose executable configuration carries the retained flag and
 * keeps the newest few. It marks the rest with a .dead file and removes their shortcuts and
 * registry keys. Hard deletion later deletes every prefixed folder with a .dead marker, except
 * folders a running process was launched from, and re-marks a folder when deletion fails. Both
 * phases log their duration, and each per-folder step logs and swallows its own failure, so one
 * bad folder does not stop the others.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class RetainVersionRemovalService : IRetainVersionRemovalService
    {
        private readonly IConfiguration _configuration;
        private readonly IFileSystem _fileSystem;
        private readonly IRetainedVersionsInfoProvider _retainedVersionsInfoProvider;
        private readonly IValnevikInstallationLocationAbstraction _valnevikInstallationLocationAbstraction;
        private readonly IRegistry _registry;
        private readonly IShortcutFactory _shortcutFactory;
        private readonly ISystemProcess _process;
        private readonly ILogger _logger;
        private const string TimeTakenInSecondsLogMessageFormat = "Time taken for {0}: {1}s";
        /// <summary>
        /// Captures the first two dot-separated digit groups, so a folder name containing 12.3
        /// gives major 12 and minor 3; any later groups are ignored.
        /// </summary>
        private const string VersionRegexFormat = "(\\d+)\\.(\\d+)";

        public RetainVersionRemovalService(IConfiguration configuration,
            IFileSystem fileSystem,
            IRetainedVersionsInfoProvider retainedVersionsInfoProvider,
            IRegistry registry,
            IValnevikInstallationLocationAbstraction valnevikInstallationLocationAbstraction,
            IShortcutFactory shortcutFactory,
            ISystemProcess process)
        {
            _configuration = configuration;
            _fileSystem = fileSystem;
            _retainedVersionsInfoProvider = retainedVersionsInfoProvider;
            _registry = registry;
            _valnevikInstallationLocationAbstraction = valnevikInstallationLocationAbstraction;
            _shortcutFactory = shortcutFactory;
            _process = process;
            // Messages go to both the in-memory logger and the logger named SquirrelSetup, through
            // one dispatcher.
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(),
                LogManager.GetLogger("SquirrelSetup"));
        }
        /// <summary>
        /// Returns the folder names of retained versions older than the newest
        /// NoOfRetainedVersions. It returns null when there are no more than that many, or when
        /// listing or checking fails. The folder scan runs here, but the returned sequence is a
        /// deferred LINQ query, so the version parsing and sorting run only when the caller
        /// enumerates it.
        /// </summary>
        public IEnumerable<string> GetRetainedVersionsToBeDeleted()
        {
            try
            {
                var maxRetainCount = _configuration.NoOfRetainedVersions;
                var parentDirectoryOfRetainVersionsLocation = _valnevikInstallationLocationAbstraction.GetInstallationPath();

                // Only direct subfolders whose names start with the configured
                // installation-directory prefix are considered.
                var folders = _fileSystem.GetDirectories(parentDirectoryOfRetainVersionsLocation,
                    $"{_configuration.MsiInstallationDirectoryPrefix}*",
                    searchSubDirectories: false);

                // A ConcurrentBag is used because the parallel loop adds to it from several
                // threads. Its order is arbitrary, which the sort below resolves.
                var retainedVersions = new ConcurrentBag<string>();

                // Limit the max pool threads to 3 
                Parallel.ForEach(folders, new ParallelOptions { MaxDegreeOfParallelism = 3 }, dir =>
                {
                    // The retained flag is read from the configuration belonging to this
                    // executable path inside the candidate folder.
                    var appSettingPath = Path.Combine(parentDirectoryOfRetainVersionsLocation, dir, "Huxley.Application.exe"); ;
                    if (_retainedVersionsInfoProvider.RetainedAppSettingExists(appSettingPath))
                    {
                        // The parent of the executable path is the version folder, and its name is
                        // what later steps combine with the installation path.
                        retainedVersions.Add(new DirectoryInfo(appSettingPath).Parent.Name);
                    }
                });

                // With a retain count of 2 and retained folders for 10.5, 11.2, 11.10 and 12.1,
                // numeric sorting gives 12.1, 11.10, 11.2, 10.5. Skipping two returns 11.2 and
                // 10.5. With two or fewer retained folders, the method returns null.
                if (retainedVersions.Count <= maxRetainCount) return null;
                return
                    retainedVersions.Select(x => new
                    {
                        Major = int.Parse(Regex.Match(x, VersionRegexFormat).Groups[1].Value),
                        Minor = int.Parse(Regex.Match(x, VersionRegexFormat).Groups[2].Value),
                        FolderName = x
                    })
                        .OrderByDescending(x => x.Major).ThenByDescending(x => x.Minor)
                        .Select(x => x.FolderName) // Map only folder names 
                        .Skip(maxRetainCount); // Skip recent versions to obtain deletable version list;
            }
            catch (Exception e)
            {
                _logger.ErrorException("Unable to calculate retained versions to be deleted : ", e);
                return null;
            }
        }
        /// <summary>
        /// Soft-deletion phase over the versions chosen by GetRetainedVersionsToBeDeleted. A null
        /// result means nothing is done beyond logging.
        /// </summary>
        public async Task SoftDeleteRetainedVersions()
        {
            await ExecuteAndLogTimeTakenAsync(async () =>
            {
                // The timing logged here covers the directory scan and configuration checks, but
                // not the deferred sort, which runs when ForEachAsync enumerates the result.
                var retainedVersions = ExecuteAndLogTimeTaken(GetRetainedVersionsToBeDeleted, nameof(GetRetainedVersionsToBeDeleted));
                if (retainedVersions == null)
                {
                    _logger?.Information("No retained versions for soft deletion");
                    return;
                }

                // Each of the three steps logs and swallows its own exception, so a failure in
                // marking, shortcut removal or registry removal does not prevent the other two.
                Task tasks = retainedVersions.ForEachAsync(retainedVersion =>
                {
                    MarkRetainedVersionAppFolderAsDead(retainedVersion);
                    DeleteShortCutOfRetainedVersion(retainedVersion);
                    RemoveRegistryEntryForRetainedVersion(retainedVersion);
                }, 3);
                await Task.WhenAll(tasks);
            }, nameof(SoftDeleteRetainedVersions));
        }
        /// <summary>
        /// Hard-deletion phase over every prefixed folder carrying a .dead marker, whether soft
        /// deletion marked it or an earlier failed deletion did.
        /// </summary>
        public async Task DeleteObsoleteVersions()
        {
            await ExecuteAndLogTimeTakenAsync(async () =>
            {
                var obsoleteVersions = ExecuteAndLogTimeTaken(GetObsoleteVersions, nameof(GetObsoleteVersions));
                if (obsoleteVersions == null)
                {
                    _logger?.Information("No soft deleted versions for hard deletion");
                    return;
                }

                Task tasks = obsoleteVersions.ForEachAsync(async obsoleteVersionPath =>
                {
                    // A folder that a running instance was launched from is left untouched with
                    // its marker, so a later call can try it again.
                    if (IsVersionAppInUse(obsoleteVersionPath)) return;
                    try
                    {
                        await _fileSystem.DeleteDirectoryWithContentAsync(obsoleteVersionPath);
                    }
                    catch (Exception e)
                    {
                        // A partial delete may already have removed the .dead file along with
                        // other content. Re-creating it keeps the folder selectable by the next
                        // hard-deletion run.
                        if (!IsAppVersionDead(obsoleteVersionPath))
                        {
                            MarkAppVersionAsDead(obsoleteVersionPath);
                        }

                        _logger?.ErrorException("Unable to delete obsolete version in " + obsoleteVersionPath + " during hard deletion.", e);
                    }
                }, 3);
                await Task.WhenAll(tasks);
            }, "Delete Obsolete Versions");
        }
        /// <summary>
        /// Writes the .dead marker only when the version folder still exists, so a folder that is
        /// already gone is silently skipped.
        /// </summary>
        private void MarkRetainedVersionAppFolderAsDead(string retainedVersion)
        {
            var retainedVersionPath = string.Empty;
            ErrorIfThrows(() =>
            {
                retainedVersionPath = GetInstallationFolderPathForRetainedVersion(retainedVersion);
                if (_fileSystem.DirectoryExists(retainedVersionPath))
                {
                    MarkAppVersionAsDead(retainedVersionPath);
                    _logger?.Information("Marked retained version " + retainedVersion + " as obsolete during soft deletion.");
                }
            }, "Unable to mark retained version " + retainedVersion + " as obsolete in " + retainedVersionPath + " during soft deletion.");
        }
        /// <summary>
        /// Removes every shortcut pointing at this version's executable. The location flags are
        /// combined so that a single call covers desktop, quick launch, the program menus and
        /// startup.
        /// </summary>
        public void DeleteShortCutOfRetainedVersion(string retainedVersion)
        {
            ErrorIfThrows(() =>
            {
                var exePath = Path.Combine(GetInstallationFolderPathForRetainedVersion(retainedVersion),
                    "Huxley.Application.exe");
                var shortcutInfo = new ShellLinkInfo()
                {
                    Target = exePath,
                    Location = ShortcutLocation.Quicklaunch
                       | ShortcutLocation.Desktop
                       | ShortcutLocation.ApplicationsVALNEVIK
                       | ShortcutLocation.Programs
                       | ShortcutLocation.ProgramsVALNEVIK
                       | ShortcutLocation.Startup
                };
                _shortcutFactory.RemoveShortcutsByTargetPath(shortcutInfo);
                _logger?.Information("Deleted short cut of retained version " + retainedVersion + " during soft deletion.");
            }, "Unable to delete short cut of retained version " + retainedVersion + " during soft deletion.");
        }
        /// <summary>
        /// Version names here are folder names relative to the installation path, as produced by
        /// GetRetainedVersionsToBeDeleted.
        /// </summary>
        private string GetInstallationFolderPathForRetainedVersion(string retainedVersion)
        {
            return Path.Combine(_valnevikInstallationLocationAbstraction.GetInstallationPath(), retainedVersion);
        }
        private void RemoveRegistryEntryForRetainedVersion(string retainedVersion)
        {
            var retainedVersionRegistryKey = string.Empty;
            ErrorIfThrows(() =>
            {
                // Stripping the directory prefix from a folder named with the prefix followed by
                // 12.3 leaves 12.3, giving the key ending in AccountRight Client\12.3.
                var version = retainedVersion.Replace(_configuration.MsiInstallationDirectoryPrefix, string.Empty).Trim();
                retainedVersionRegistryKey = "Software\\VALNEVIK\\AccountRight Client\\" + version;
                // The key is deleted only when opening it returns a key, so a version without a
                // registry entry is not logged as an error.
                if (_registry?.GetRegistrySubKey(retainedVersionRegistryKey).GetRegistryKey() != null)
                {
                    _registry?.DeleteSubKey(retainedVersionRegistryKey);
                    _logger?.Information("Removed registry entry for retained version " + retainedVersion + " during soft deletion.");
                }
            }, "Unable to remove registry entry " + retainedVersionRegistryKey + " for retained version " + retainedVersion + " during soft deletion.");
        }
        /// <summary>
        /// Scans prefixed folders in parallel for a .dead marker and returns the directory entries
        /// exactly as GetDirectories gave them. It returns null when none are marked or the scan
        /// throws. These entries, not bare folder names, are passed straight to deletion.
        /// </summary>
        private IEnumerable<string> GetObsoleteVersions()
        {
            try
            {
                var installedPathForMsi = _valnevikInstallationLocationAbstraction.GetInstallationPath();
                var deadVersions = new ConcurrentBag<string>();

                var folders = _fileSystem.GetDirectories(installedPathForMsi,
                    $"{_configuration.MsiInstallationDirectoryPrefix}*",
                    searchSubDirectories: false);

                // Limit the max pool threads to 3 
                Parallel.ForEach(folders, new ParallelOptions { MaxDegreeOfParallelism = 3 }, dir =>
                {
                    if (IsAppVersionDead(dir))
                    {
                        deadVersions.Add(dir);
                    }
                });
                return  deadVersions.Any() ? deadVersions: null;
            }
            catch (Exception e)
            {
                _logger.ErrorException("Unable to get obsolete versions to be deleted : ", e);
                return null;
            }
        }
        /// <summary>
        /// Compares the directory of each running process with this name against the folder path,
        /// using case-sensitive ordinal equality, so both must be spelled the same way. If the
        /// process lookup throws, the folder is reported as not in use.
        /// </summary>
        private bool IsVersionAppInUse(string dir)
        {
            var isInUse = false;
            ErrorIfThrows(() =>
                 {
                     // The process lookup uses the executable name without its extension.
                     var appExeName = Path.GetFileNameWithoutExtension("Huxley.Application.exe");
                     var processes = _process.GetProcessesLocationByName(appExeName)
                                             .Select(Path.GetDirectoryName)
                                             .ToList();
                     foreach (var filePath in processes)
                     {
                         if (filePath.Equals(dir))
                         {
                             isInUse = true;
                             return;
                         }
                     }
                 }, "Unable to determine application " + Path.Combine(dir, "Huxley.Application.exe") + " is in use during obsolete version deletion.");

            return isInUse;
        }
        /// <summary>
        /// A .dead file in a version folder is the marker shared by both phases. Soft deletion and
        /// failed hard deletion write it, and GetObsoleteVersions looks for it.
        /// </summary>
        private bool IsAppVersionDead(string path)
        {
            return _fileSystem.FileExists(Path.Combine(path, ".dead"));
        }
        /// <summary>
        /// Writes an empty .dead file into the folder.
        /// </summary>
        private void MarkAppVersionAsDead(string path)
        {
            _fileSystem.WriteFile(Path.Combine(path, ".dead"), "");
        }
        /// <summary>
        /// Times a synchronous call and logs its duration in seconds. If the call throws, the
        /// exception propagates and no duration is logged.
        /// </summary>
        private T ExecuteAndLogTimeTaken<T>(Func<T> action, string operationName)
        {
            var watch = new Stopwatch();
            watch.Start();
            var result = action();
            watch.Stop();
            _logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));

            return result;
        }
        /// <summary>
        /// Async counterpart that awaits the whole action, so the logged time covers all awaited
        /// work inside it.
        /// </summary>
        private async Task ExecuteAndLogTimeTakenAsync(Func<Task> action, string operationName)
        {
            var watch = new Stopwatch();
            watch.Start();
            await action();
            watch.Stop();
            _logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));
        }
        /// <summary>
        /// Runs the action and logs any exception with the given message instead of rethrowing it.
        /// The message argument is built before the action runs, so values the action assigns do
        /// not appear in it.
        /// </summary>
        private void ErrorIfThrows(Action action, string message)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                _logger?.ErrorException(message + ":", e);
            }
        }
    }
}
