/*
 * Syncs packaged template files from a subfolder of the application path into the same subfolder
 * of the company-templates app-data folder. A hash file records what was last installed, so
 * untouched copies can be told from edited ones. CopyFiles loads the previous hashes and sends
 * each source file through ProcessFile, which skips, copies, or backs up then overwrites; it
 * rewrites the hash file when the set changed. For the all-users context it also refuses reparse
 * points, holds directory pins until the call ends, and keeps a version marker that skips syncs
 * for versions lower than one already recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using VALNEVIK.Huxley.VersionIndependent.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public class TemplateFilesCopier : ITemplateFilesCopier
    {
        /// <summary>
        /// Static and shared by every instance; built from the memory logger and the class logger.
        /// </summary>
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());
        private readonly IHashGenerator _hashGenerator;
        private readonly IConfiguration _configuration;
        private readonly IFileHashSerializer _fileHashSerializer;
        private readonly IAppFolderAbstraction _appFolderAbstraction;
        private readonly IFileSystem _fileSystem;
        /// <summary>
        /// Evaluated once at construction, so every backup an instance makes goes under Backup and
        /// the unpadded day-month-year stamp of that moment, even on later days.
        /// </summary>
        private readonly string BackupFolderName = Path.Combine("Backup", DateTime.Now.ToString("d-M-y"));

        public TemplateFilesCopier(IHashGenerator folderHashGenerator,
            IConfiguration configuration,
            IFileHashSerializer fileHashSerializer,
            IAppFolderAbstraction appFolderAbstraction,
            IFileSystem fileSystem)
        {
            _hashGenerator = folderHashGenerator;
            _configuration = configuration;
            _fileHashSerializer = fileHashSerializer;
            _appFolderAbstraction = appFolderAbstraction;
            _fileSystem = fileSystem;
        }

        public void CopyFiles(string srcSubFolder, string filter, string hashFileName)
        {
            // Per-user default; with CurrentUser none of the machine-wide reparse checks, pins or
            // version-marker steps run.
            CopyFiles(srcSubFolder, filter, hashFileName, AppContextType.CurrentUser);
        }

        public void CopyFiles(string srcSubFolder, string filter, string hashFileName, AppContextType appContextType)
        {
            // A null syncVersion skips both the marker check and the marker write, even for
            // AllUsers.
            CopyFiles(srcSubFolder, filter, hashFileName, appContextType, null);
        }

        public void CopyFiles(string srcSubFolder, string filter, string hashFileName, AppContextType appContextType, Version syncVersion)
        {
            // srcSubFolder - path under application path
            var publicDestSubFolder = Path.Combine(_configuration.ApplicationPath, srcSubFolder);

            // publicDestSubFolder is where files are read from. Only AllUsers counts as
            // machine-wide, and for it a missing source folder is an error rather than an empty
            // sync.
            var isMachineWide = appContextType == AppContextType.AllUsers;
            if (isMachineWide && !_fileSystem.DirectoryExists(publicDestSubFolder))
            {
                throw new DirectoryNotFoundException("Packaged template source folder not found: " + publicDestSubFolder);
            }

            //destination folder under app data folder
            var appdataDestFolder = _appFolderAbstraction.GetAppFolderPath(AppFolderType.CompanyTemplates, appContextType);
            var appDataDestSubFolder = Path.Combine(appdataDestFolder, srcSubFolder);
            // The hash file and its .version marker sit in the company-templates root, not in the
            // copied subfolder.
            var hashFile = Path.Combine(appdataDestFolder, hashFileName);
            var versionFile = hashFile + ".version";
            // For machine-wide use the reparse checks stop three levels above the templates
            // folder; per-user, stopPath is set but never used because secureRoot stays null.
            var stopPath = isMachineWide ? GetPublicDocumentsStopPath(appdataDestFolder) : appdataDestFolder;

            if (isMachineWide)
            {
                AssertNoReparsePoints(appdataDestFolder, stopPath);
            }

            var pins = new List<IDisposable>();
            try
            {
                if (isMachineWide)
                {
                    // Checked before CreateDirectory so no folder is created through an existing
                    // reparse point.
                    AssertNoReparsePoints(appDataDestSubFolder, stopPath);
                }

                _fileSystem.CreateDirectory(appDataDestSubFolder);

                if (isMachineWide)
                {
                    // Checked again after creation in case the path changed in between, then the
                    // hash and version files; the PinDirectories handle is held until the finally
                    // block disposes it.
                    AssertNoReparsePoints(appDataDestSubFolder, stopPath);
                    AssertNoReparsePoints(hashFile, stopPath);
                    AssertNoReparsePoints(versionFile, stopPath);
                    pins.Add(_fileSystem.PinDirectories(appDataDestSubFolder, stopPath));

                    // Returning here copies nothing and leaves the hash file untouched; the
                    // finally block still disposes the pins.
                    if (syncVersion != null && IsNewerVersionAlreadySynced(versionFile, syncVersion))
                    {
                        return;
                    }
                }

                _logger.Information("Loading previous install hashes " + hashFile);

                // update the file
                var previousInstallHashes = isMachineWide
                    ? _fileHashSerializer.LoadFromFile(hashFile, true)
                    : _fileHashSerializer.LoadFromFile(hashFile);
                // Changed means at least one copy succeeded; Failed means at least one file was
                // skipped for an empty hash, a refused path or a failed copy or backup.
                var previousInstallHashesChanged = false;
                var copyFailed = false;

                var currentInstallHashes = new Dictionary<string, InstallFileInfo>();

                // A null secureRoot turns off every reparse check in ProcessFile, SafeFileCopy and
                // CreateBackupFolder.
                var secureRoot = isMachineWide ? stopPath : null;
                var files = _fileSystem.GetFiles(publicDestSubFolder, filter, false).ToList();
                // An empty machine-wide source throws before anything is copied. Per-user, an
                // empty list ends with an empty hash set being saved, since either the counts
                // differ or the previous set was empty.
                if (isMachineWide && files.Count == 0)
                {
                    throw new InvalidOperationException("No packaged templates matching " + filter + " found in " + publicDestSubFolder);
                }

                foreach (var file in files)
                {
                    // On failure the returned hash is the previous one, so the file keeps its old
                    // record. A failed file with no earlier record gets a null hash and is left
                    // out below.
                    var prevDiskHash = ProcessFile(file, appDataDestSubFolder, previousInstallHashes, secureRoot, pins);

                    previousInstallHashesChanged = previousInstallHashesChanged || prevDiskHash.Changed;
                    copyFailed = copyFailed || prevDiskHash.Failed;

                    // some defensive code here for unlikely event that we have a null generated hash
                    // typically because the file was unreadable - eg. a font file could be be open
                    // just check there's a valid generated hash & skip this step if it's not there
                    if (!string.IsNullOrEmpty(prevDiskHash.GeneratedHash))
                    {
                        var fileName = Path.GetFileName(file);
                        currentInstallHashes.Add(fileName, new InstallFileInfo { File = fileName, Hash = prevDiskHash.GeneratedHash });
                    }
                }

                var hashesSaved = true;
                // Changed alone misses updates where nothing was copied. For example, with
                // previous hash P and source and destination both S, no copy happens, yet S
                // differs from P and HashesDiffer forces the save. An empty previous set always
                // saves.
                if (previousInstallHashesChanged || previousInstallHashes.Count == 0 || HashesDiffer(previousInstallHashes, currentInstallHashes))
                {
                    // the dictionary of hashes has changed, so re-write the previous hashes file
                    hashesSaved = isMachineWide
                        ? _fileHashSerializer.SaveToFile(hashFile, currentInstallHashes, true)
                        : _fileHashSerializer.SaveToFile(hashFile, currentInstallHashes);
                }

                // The marker advances only when no file failed and the hash file saved; otherwise
                // it keeps its older value and does not yet block lower-version syncs.
                if (isMachineWide && syncVersion != null)
                {
                    if (copyFailed || !hashesSaved)
                    {
                        _logger.Warning("Machine-wide template sync incomplete for " + srcSubFolder + "; version marker not advanced");
                        return;
                    }

                    WriteVersionMarker(versionFile, syncVersion);
                }
            }
            finally
            {
                // Releases the subfolder pin and any backup-folder pins added in ProcessFile on
                // every exit, including early returns and exceptions.
                foreach (var pin in pins)
                {
                    pin.Dispose();
                }
            }
        }

        /// <summary>
        /// Write failures are logged and swallowed, so the sync still completes; only the skip for
        /// later lower-version syncs is lost.
        /// </summary>
        private void WriteVersionMarker(string versionFile, Version syncVersion)
        {
            try
            {
                _fileSystem.WriteFileNoFollow(versionFile, syncVersion.ToString());
            }
            catch (Exception e)
            {
                _logger.ErrorException("Unable to write sync version " + versionFile, e);
            }
        }

        /// <summary>
        /// A missing marker means nothing recorded. An unreadable or unparseable marker, including
        /// a blank one, throws IOException and stops the sync. Only a strictly higher version
        /// skips: marker 2.1 with sync 2.0 skips, while marker 2.0 with sync 2.0 syncs again.
        /// </summary>
        private bool IsNewerVersionAlreadySynced(string versionFile, Version syncVersion)
        {
            if (!_fileSystem.FileExists(versionFile))
                return false;

            string syncedText;
            try
            {
                syncedText = _fileSystem.ReadFile(versionFile, Encoding.UTF8)?.Trim();
            }
            catch (Exception e)
            {
                _logger.ErrorException("Unable to read sync version " + versionFile, e);
                throw new IOException("Unable to read machine-wide template sync version " + versionFile, e);
            }

            if (!Version.TryParse(syncedText, out var syncedVersion))
                throw new IOException("Machine-wide template sync version " + versionFile + " is not a valid version");

            if (syncedVersion > syncVersion)
            {
                _logger.Information($"Skipping machine-wide template sync: version {syncedVersion} already synchronised, installing {syncVersion}");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Equal counts plus every current key found in previous with the same hash means the sets
        /// match exactly. prev?.Hash makes a null stored entry count as a difference instead of
        /// throwing.
        /// </summary>
        private static bool HashesDiffer(Dictionary<string, InstallFileInfo> previous, Dictionary<string, InstallFileInfo> current)
        {
            if (previous.Count != current.Count)
                return true;

            foreach (var entry in current)
            {
                if (!previous.TryGetValue(entry.Key, out var prev) || prev?.Hash != entry.Value.Hash)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks up three parents after trimming trailing separators, so C:\A\B\C\D gives C:\A. If
        /// the root comes first it stops there, so C:\A gives C:\.
        /// </summary>
        private static string GetPublicDocumentsStopPath(string destInstallPath)
        {
            var stopPath = destInstallPath.TrimEnd('\\', '/');
            for (var level = 0; level < 3; level++)
            {
                var parent = Path.GetDirectoryName(stopPath);
                if (string.IsNullOrEmpty(parent))
                    return stopPath;

                stopPath = parent;
            }

            return stopPath;
        }

        /// <summary>
        /// Checks path and each ancestor below stopPath, but not stopPath itself, comparing
        /// case-insensitively without trailing separators. If stopPath is not an ancestor, the walk
        /// continues to the root. The first reparse point found throws IOException.
        /// </summary>
        private void AssertNoReparsePoints(string path, string stopPath)
        {
            var trimmedStopPath = stopPath.TrimEnd('\\', '/');
            for (var current = path; !string.IsNullOrEmpty(current); current = Path.GetDirectoryName(current))
            {
                if (string.Equals(current.TrimEnd('\\', '/'), trimmedStopPath, StringComparison.OrdinalIgnoreCase))
                    break;

                if (_fileSystem.IsReparsePoint(current))
                    throw new IOException("Refusing to use reparse point in machine-wide template path: " + current);
            }
        }

        /// <summary>
        /// With previous hash P, source hash S and destination hash D, a missing destination is
        /// copied. S equal to P keeps the destination even if edited, and D equal to S skips. D
        /// equal to P overwrites an untouched copy; anything else backs up the edited destination,
        /// then overwrites. The result holds whether a copy succeeded, the hash to record (P on
        /// failure) and whether the file failed.
        /// </summary>
        private (bool Changed, string GeneratedHash, bool Failed) ProcessFile(string srcFile, string destinationFolder, Dictionary<string, InstallFileInfo> prevInstallList, string secureRoot, List<IDisposable> pins)
        {  
            _logger.Debug("Processing " + srcFile);

            // find the corresponding file in the previous install for checking file exists - also need hash value for the ifs below
            var shortFilename = Path.GetFileName(srcFile);
            var prevInstallItem = prevInstallList.TryGetValue(shortFilename, out var isLinqItem) ? isLinqItem : null;

            var prevHash = prevInstallItem?.Hash;
            var generatedHash = _hashGenerator.GenerateFileHash(srcFile);
            if (string.IsNullOrEmpty(generatedHash))
            {
                _logger.Information("Skipping file " + srcFile + " due to invalid hash");
                return (false, prevHash, true);
            }

            var destinationFile = Path.Combine(destinationFolder, shortFilename);

            if (secureRoot != null)
            {
                try
                {
                    // A refused destination is caught and reported as a failed file, so the
                    // remaining files are still processed.
                    AssertNoReparsePoints(destinationFile, secureRoot);
                }
                catch (Exception e)
                {
                    _logger.ErrorException("Refusing template destination " + destinationFile, e);
                    return (false, prevHash, true);
                }
            }

            if (!_fileSystem.FileExists(destinationFile))
            {
                _logger.Information("Missing destination file " + destinationFile + ".");

                return SafeFileCopy(srcFile, destinationFile, secureRoot, true) ? (true, generatedHash, false) : (false, prevHash, true);
            }

            // Here is a situation where we could have bundled templates installed previously on the users machine
            // by the product install This non-squirrel approach mitigates for this if we have the hash and it
            // doesn't match the previous install version we just adopt the current value not overwriting the file
            // in the destination folder.
            if (prevInstallItem != null && generatedHash == prevInstallItem.Hash)
            {
                _logger.Debug($"Skipping: file {srcFile} hash {generatedHash} matches with previous installation hash");
                return (false, generatedHash, false);
            }

            // Reached only when there is no previous record or the source changed since it; the
            // destination hash tells an untouched copy from an edited one.
            var destinationHash = _hashGenerator.GenerateFileHash(destinationFile);
            if (generatedHash == destinationHash)
            {
                _logger.Information("Hash match, skipping file " + srcFile);
                return (false, generatedHash, false);
            }

            if (prevInstallItem?.Hash == destinationHash)
            {
                // the destination file exists and has the same hash as the previous hash.
                _logger.Information("Copying newer version of " + srcFile);
                return SafeFileCopy(srcFile, destinationFile, secureRoot, true) ? (true, generatedHash, false) : (false, prevHash, true);
            }

            // the destination file exists, and has a different hash this must a customised file.
            // we need to back it up and copy over a new version.
            string backupFile;
            try
            {
                // Problems creating the backup folder or choosing its name count as a failed file
                // and leave the destination untouched.
                var backupFolder = CreateBackupFolder(destinationFolder, secureRoot, pins);
                backupFile = GetUniqueBackupPath(backupFolder, Path.GetFileName(destinationFile));
            }
            catch (Exception e)
            {
                _logger.ErrorException("Unable to prepare backup folder for " + destinationFile, e);

                return (false, prevHash, true);
            }

            _logger.Information("Creating backup of existing file " + destinationFile);

            // The backup copy does not overwrite, and the destination is replaced only after that
            // copy succeeds, so an edited file is not overwritten without a backup.
            var copyFileSuccessful = SafeFileCopy(destinationFile, backupFile, secureRoot, false);
            if (copyFileSuccessful)
            {
                _logger.Information("Overwriting existing file $" + destinationFile);
                return SafeFileCopy(srcFile, destinationFile, secureRoot, true) ? (true, generatedHash, false) : (false, prevHash, true);
            }

            return (false, prevHash, true);
        }

        /// <summary>
        /// The reparse check is repeated right before copying. Any exception from the check or the
        /// copy is logged and returned as false.
        /// </summary>
        private bool SafeFileCopy(string srcFile, string destinationFile, string secureRoot, bool overwrite)
        {
            try
            {
                if (secureRoot != null)
                {
                    AssertNoReparsePoints(destinationFile, secureRoot);
                }

                _logger.Information("Copying " + srcFile + " to " + destinationFile);
                _fileSystem.CopyFile(srcFile, destinationFile, overwrite);
                return true;
            }
            catch (Exception e)
            {
                _logger.ErrorException($"Unable to copy file src: {srcFile} dest: {destinationFile}", e);
                return false;
            }
        }

        /// <summary>
        /// The backup folder is checked before and after creation. In the machine-wide case its pin
        /// joins the caller's list and lasts until CopyFiles finishes.
        /// </summary>
        private string CreateBackupFolder(string destinationFolder, string secureRoot, List<IDisposable> pins)
        {
            string srcFilePrefixBackup = Path.Combine(destinationFolder, BackupFolderName);

            if (secureRoot != null)
            {
                AssertNoReparsePoints(srcFilePrefixBackup, secureRoot);
            }

            _fileSystem.CreateDirectory(srcFilePrefixBackup);

            if (secureRoot != null)
            {
                AssertNoReparsePoints(srcFilePrefixBackup, secureRoot);
                pins.Add(_fileSystem.PinDirectories(srcFilePrefixBackup, secureRoot));
            }

            return srcFilePrefixBackup;
        }

        /// <summary>
        /// Inserts a counter before the extension until the name is free: a.dotx, then a.1.dotx,
        /// a.2.dotx and so on.
        /// </summary>
        private string GetUniqueBackupPath(string backupFolder, string fileName)
        {
            var destinationFile = Path.Combine(backupFolder, fileName);
            var shortName = Path.GetFileNameWithoutExtension(fileName);
            var ext = Path.GetExtension(fileName);

            var duplicateIdx = 1;
            while (_fileSystem.FileExists(destinationFile))
            {
                destinationFile = Path.Combine(backupFolder, $"{shortName}.{duplicateIdx}{ext}");
                duplicateIdx++;
            }

            return destinationFile;
        }
    }
}
