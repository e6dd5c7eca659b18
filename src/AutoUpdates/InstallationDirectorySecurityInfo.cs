/*
 * Gathers diagnostics about an installation directory: whether a given Windows user has read and
 * write permission on it, and whether key install files are marked read-only. All file system
 * access goes through the injected IFileSystem, and each check is timed and logged.
 * GetInstallationDirectorySecurityInfo combines them into one summary line. It runs the permission
 * checks only when no file was found read-only.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq;
using System.Diagnostics;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class InstallationDirectorySecurityInfo
    {
        private readonly WindowsIdentity _user;
        private IFileSystem _fileSystem;
        private string _directoryPath;
        private readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        public InstallationDirectorySecurityInfo(IFileSystem fileSystem, string directoryPath, WindowsIdentity user)
        {
            _fileSystem = fileSystem;
            _directoryPath = directoryPath;
            _user = user;
        }

        public string GetMaskedInstallationDirectory(string valueToMask)
        {
            return _directoryPath.Replace(valueToMask, "XXXXX");
        }

        public bool CanWrite()
        {
            var timer = new Stopwatch();
            timer.Start();
            var directoryHasWritePermission =  _fileSystem.DirectoryHasPermission(_directoryPath, _user, FileSystemRights.Write);
            timer.Stop();
            _logger?.Information($@"Time taken to check directory Write permission is {timer.ElapsedMilliseconds} ms");
            return directoryHasWritePermission;
        }

        public bool CanRead()
        {
            var timer = new Stopwatch();
            timer.Start();
            var directoryHasReadPermission = _fileSystem.DirectoryHasPermission(_directoryPath, _user, FileSystemRights.Read);
            timer.Stop();
            _logger?.Information($@"Time taken to check directory Read permission is {timer.ElapsedMilliseconds} ms");
            return directoryHasReadPermission;
        }

        public bool IsReadOnly()
        {
            var isReadOnly = false;
            var timer = new Stopwatch();
            timer.Start();
            // Files are checked in order, stopping at the first read-only one: the main
            // executable, packages\RELEASES, the executable in the newest app-* folder, then the
            // newest full package.
            if (IsFileReadOnly(Path.Combine(_directoryPath, "Huxley.Application.exe"))
                || IsFileReadOnly(Path.Combine(_directoryPath, "packages\\RELEASES")))
            {
                isReadOnly = true;
            }
            else
            {
                var versionDirPath = Path.Combine(GetLatestSubDirectory(), "Huxley.Application.exe");
                if (IsFileReadOnly(versionDirPath))
                {
                    isReadOnly = true;
                }
                else
                {
                    var versionPackagePath = GetLatestAppPackage();
                    if (IsFileReadOnly(versionPackagePath))
                    {
                        isReadOnly = true;
                    }
                }
            }
            timer.Stop();
            _logger?.Information($@"Time taken to check directory Read permission is {timer.ElapsedMilliseconds} ms");
            return isReadOnly;
        }

        private bool IsFileReadOnly(string filePath)
        {
            return _fileSystem.IsFileReadOnly(filePath);
        }

        public string GetLatestSubDirectory()
        {
            // Takes the first name in descending string order among the app-* folders, or null
            // when none exist.
            return _fileSystem.GetDirectories(_directoryPath, "app-*", false).OrderByDescending(d => d).FirstOrDefault();
        }

        public string GetLatestAppPackage()
        {
            var nugetDirPath = Path.Combine(_directoryPath, "packages");
            // Same selection over AccountRight-*-full.nupkg files in the packages folder, giving
            // null when none match.
            return _fileSystem.GetFiles(nugetDirPath , "AccountRight-*-full.nupkg", false).OrderByDescending(f => f).FirstOrDefault();
        }

        public string GetInstallationDirectorySecurityInfo()
        {
            // The permission checks run only after IsReadOnly finds nothing read-only. CanRead
            // runs before CanWrite because interpolation evaluates left to right.
            if (IsReadOnly())
            {
                return "Installation directory is read only";
            }

            return $"Can Read: {CanRead()}; Can Write: {CanWrite()}";
        }
    }
}
