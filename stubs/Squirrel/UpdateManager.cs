// Stand-in for Squirrel's update manager, working on an install laid out as
//   <root>\Update.exe, <root>\app-<version>\ (the running app), <root>\packages\RELEASES
// and on a feed that is a local folder holding a RELEASES file and the .nupkg files it names.
// A check compares the feed's newest full package with the install's RELEASES, a download copies
// the package into <root>\packages and checks its size and SHA1, and an apply extracts the
// package's lib\<framework>\ files into <root>\app-<version>, then, as Squirrel does, runs the
// new version's exe with "--squirrel-updated <version>" and the replaced version's with
// "--squirrel-obsolete <version>", each in turn, and waits for it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Win32;
using Squirrel.SimpleSplat;

namespace Squirrel
{
    public class UpdateManager : IUpdateManager
    {
        private const string LockFailedMessage = "Couldn't acquire lock, is another instance running";
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        // How long Squirrel waits for an exe to handle an installer event.
        private const int EventTimeoutMilliseconds = 15000;

        private readonly string _updateSource;
        private readonly string _appDirectory;
        private readonly string _rootDirectory;
        private readonly string _exeName;
        private FileStream _lock;

        /// <summary>
        /// The feed is a folder path or a file:// URI. The install root is the folder above the
        /// running app folder: that of the entry assembly, or where there is none (a hosted run),
        /// that of the code that creates the manager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateManager(string urlOrPath)
        {
            _updateSource = urlOrPath;
            var caller = Assembly.GetCallingAssembly();
            _appDirectory = GetAppDirectory(caller);
            _exeName = Path.GetFileName((Assembly.GetEntryAssembly() ?? caller).Location);
            _rootDirectory = Path.GetFullPath(Path.Combine(_appDirectory, ".."));
        }

        private string PackagesDirectory => Path.Combine(_rootDirectory, "packages");

        private string LocalReleasesFile => Path.Combine(PackagesDirectory, "RELEASES");

        public Task<UpdateInfo> CheckForUpdate(bool ignoreDeltaUpdates = false, Action<int> progress = null)
        {
            // The ignoreDeltaUpdates argument is not used in this stub. In Squirrel it decides
            // whether delta packages may be taken.
            return Task.Run(() =>
            {
                AcquireLock();
                progress?.Invoke(0);

                var feed = GetFeedDirectory();
                SquirrelLocator.Log(LogLevel.Info, "Checking for updates in " + feed);
                var remote = ReleaseEntry.ParseReleaseFile(File.ReadAllText(Path.Combine(feed, "RELEASES"))).ToList();
                progress?.Invoke(50);

                var installed = LatestFullRelease(ReleaseEntry.ReadReleaseFile(LocalReleasesFile));
                var installedVersion = installed?.Version ?? CurrentlyInstalledVersion();
                var latest = LatestFullRelease(remote);

                // The newest full package brings the install up to date on its own, so deltas are
                // never needed here.
                var releasesToApply = new List<ReleaseEntry>();
                if (latest != null && latest.Version.CompareTo(installedVersion) > 0)
                {
                    releasesToApply.Add(latest);
                }

                SquirrelLocator.Log(LogLevel.Info, $"Installed: {installedVersion?.ToString() ?? "none"}, feed: {latest?.Version.ToString() ?? "none"}, to apply: {releasesToApply.Count}");
                progress?.Invoke(100);
                return new UpdateInfo(installed, latest ?? installed, releasesToApply);
            });
        }

        public Task DownloadReleases(IEnumerable<ReleaseEntry> releasesToDownload, Action<int> progress = null)
        {
            return Task.Run(() =>
            {
                var releases = releasesToDownload.ToList();
                Directory.CreateDirectory(PackagesDirectory);
                progress?.Invoke(0);

                for (var i = 0; i < releases.Count; i++)
                {
                    var release = releases[i];
                    var target = Path.Combine(PackagesDirectory, release.Filename);
                    SquirrelLocator.Log(LogLevel.Info, "Downloading " + release.Filename);
                    File.Copy(Path.Combine(GetFeedDirectory(), release.Filename), target, true);
                    CheckDownloadedFile(release, target);
                    progress?.Invoke((i + 1) * 100 / releases.Count);
                }
            });
        }

        public Task<string> ApplyReleases(UpdateInfo updateInfo, Action<int> progress = null)
        {
            return Task.Run(() =>
            {
                progress?.Invoke(0);
                var release = LatestFullRelease(updateInfo.ReleasesToApply)
                              ?? throw new InvalidOperationException("There is no full release to apply");

                var appDirectory = Path.Combine(_rootDirectory, "app-" + release.Version);
                SquirrelLocator.Log(LogLevel.Info, $"Applying {release.Filename} to {appDirectory}");
                if (Directory.Exists(appDirectory))
                {
                    Directory.Delete(appDirectory, true);
                }

                ExtractLibFiles(Path.Combine(PackagesDirectory, release.Filename), appDirectory);
                progress?.Invoke(80);

                var localReleases = ReleaseEntry.ReadReleaseFile(LocalReleasesFile)
                    .Where(e => !string.Equals(e.Filename, release.Filename, StringComparison.OrdinalIgnoreCase))
                    .Concat(new[] { release });
                ReleaseEntry.WriteReleaseFile(localReleases, LocalReleasesFile);

                RunInstallerEvent(appDirectory, "--squirrel-updated", release.Version);
                var replaced = updateInfo.CurrentlyInstalledVersion?.Version ?? CurrentlyInstalledVersion();
                // Older app-<version> folders stay on disk in this stub, whereas Squirrel's apply
                // also removes the folders of versions it no longer keeps.
                if (replaced != null && replaced.CompareTo(release.Version) != 0)
                {
                    RunInstallerEvent(Path.Combine(_rootDirectory, "app-" + replaced), "--squirrel-obsolete", replaced);
                }

                progress?.Invoke(100);
                return appDirectory;
            });
        }

        public Task<RegistryKey> CreateUninstallerRegistryEntry(bool machineWide)
        {
            return Task.Run(() =>
            {
                var installed = LatestFullRelease(ReleaseEntry.ReadReleaseFile(LocalReleasesFile));
                var applicationName = installed?.PackageName ?? new DirectoryInfo(_rootDirectory).Name;
                var hive = machineWide ? Registry.LocalMachine : Registry.CurrentUser;

                var key = hive.CreateSubKey(UninstallKey + applicationName);
                key.SetValue("DisplayName", applicationName);
                key.SetValue("DisplayVersion", installed?.Version.ToString() ?? string.Empty);
                key.SetValue("InstallLocation", _rootDirectory);
                key.SetValue("UninstallString", $"\"{Path.Combine(_rootDirectory, "Update.exe")}\" --uninstall");
                key.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"));
                SquirrelLocator.Log(LogLevel.Info, "Wrote uninstaller entry " + key.Name);
                return key;
            });
        }

        public SemanticVersion CurrentlyInstalledVersion()
        {
            var appFolder = Path.GetFileName(_appDirectory);
            return appFolder.StartsWith("app-", StringComparison.OrdinalIgnoreCase) ? TryParseVersion(appFolder.Substring(4)) : null;
        }

        /// <summary>
        /// Starts the running executable from the newest app folder of the install, then ends
        /// this process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestartApp()
        {
            var appDirectory = GetAppDirectory(Assembly.GetCallingAssembly());
            var root = Path.GetFullPath(Path.Combine(appDirectory, ".."));
            var exeName = Path.GetFileName((Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).Location);
            var latestAppDirectory = Directory.GetDirectories(root, "app-*")
                .Select(d => new { Directory = d, Version = TryParseVersion(Path.GetFileName(d).Substring(4)) })
                .Where(d => d.Version != null)
                .OrderByDescending(d => d.Version)
                .Select(d => d.Directory)
                .FirstOrDefault() ?? appDirectory;
            var exe = Path.Combine(latestAppDirectory, exeName);

            SquirrelLocator.Log(LogLevel.Info, "Restarting into " + exe);
            // The exe is started directly here, whereas Squirrel's RestartApp starts it through
            // Update.exe.
            Process.Start(CreateStartInfo(exe, string.Empty));
            Environment.Exit(0);
        }

        public void Dispose()
        {
            _lock?.Dispose();
            _lock = null;
        }

        /// <summary>
        /// Held from the first check until Dispose, so two update cycles never work on one install
        /// at the same time.
        /// </summary>
        private void AcquireLock()
        {
            if (_lock != null) return;

            Directory.CreateDirectory(PackagesDirectory);
            FileStream stream = null;
            try
            {
                stream = new FileStream(Path.Combine(PackagesDirectory, ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                stream.Lock(0, 1);
                _lock = stream;
            }
            catch (IOException ex)
            {
                stream?.Dispose();
                throw new IOException(LockFailedMessage, ex);
            }
        }

        /// <summary>
        /// Runs the app folder's exe for the event and waits for it to end; as with Squirrel, a
        /// missing exe, a failure or a timeout is logged and the apply goes on.
        /// </summary>
        private void RunInstallerEvent(string appDirectory, string eventArgument, SemanticVersion version)
        {
            // Only the exe with the running app's file name is run, whereas Squirrel runs every
            // Squirrel-aware exe it finds in the app folder.
            var exe = Path.Combine(appDirectory, _exeName);
            if (!File.Exists(exe))
            {
                SquirrelLocator.Log(LogLevel.Warn, $"No {exe} to run {eventArgument}");
                return;
            }

            SquirrelLocator.Log(LogLevel.Info, $"Running {exe} {eventArgument} {version}");
            try
            {
                using (var process = Process.Start(CreateStartInfo(exe, $"{eventArgument} {version}")))
                {
                    if (!process.WaitForExit(EventTimeoutMilliseconds))
                    {
                        SquirrelLocator.Log(LogLevel.Error, $"{exe} {eventArgument} did not end in time");
                        process.Kill();
                    }
                    else if (process.ExitCode != 0)
                    {
                        SquirrelLocator.Log(LogLevel.Error, $"{exe} {eventArgument} ended with {process.ExitCode}");
                    }
                }
            }
            catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException)
            {
                SquirrelLocator.Log(LogLevel.Error, $"Could not run {exe} {eventArgument}: {ex}");
            }
        }

        /// <summary>
        /// Off Windows an exe is started through mono, in its own folder.
        /// </summary>
        private static ProcessStartInfo CreateStartInfo(string exe, string arguments)
        {
            var startInfo = Environment.OSVersion.Platform == PlatformID.Unix
                ? new ProcessStartInfo("mono", ("\"" + exe + "\" " + arguments).TrimEnd())
                : new ProcessStartInfo(exe, arguments);
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = Path.GetDirectoryName(exe);
            return startInfo;
        }

        private string GetFeedDirectory()
        {
            if (Uri.TryCreate(_updateSource, UriKind.Absolute, out var uri) && !uri.IsFile)
                throw new NotSupportedException("This stand-in reads updates from a local folder only: " + _updateSource);

            return uri != null ? uri.LocalPath : Path.GetFullPath(_updateSource);
        }

        private static void CheckDownloadedFile(ReleaseEntry release, string path)
        {
            string hash;
            using (var sha1 = SHA1.Create())
            using (var stream = File.OpenRead(path))
            {
                hash = BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", string.Empty);
            }

            if (new FileInfo(path).Length != release.Filesize || !string.Equals(hash, release.SHA1, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(path);
                throw new InvalidDataException($"Downloaded package {release.Filename} does not match its RELEASES entry");
            }
        }

        private static void ExtractLibFiles(string package, string appDirectory)
        {
            var fullAppDirectory = Path.GetFullPath(appDirectory) + Path.DirectorySeparatorChar;
            using (var archive = ZipFile.OpenRead(package))
            {
                foreach (var entry in archive.Entries)
                {
                    // lib/<framework>/<path> becomes <appDirectory>/<path>.
                    var parts = entry.FullName.Split('/', '\\');
                    if (parts.Length < 3 || !string.Equals(parts[0], "lib", StringComparison.OrdinalIgnoreCase) || entry.Name.Length == 0)
                        continue;

                    var target = Path.GetFullPath(Path.Combine(appDirectory, Path.Combine(parts.Skip(2).ToArray())));
                    if (!target.StartsWith(fullAppDirectory, StringComparison.Ordinal))
                        throw new InvalidDataException("Package entry " + entry.FullName + " resolves outside " + appDirectory);

                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }

        private static ReleaseEntry LatestFullRelease(IEnumerable<ReleaseEntry> releases)
        {
            return releases?.Where(r => !r.IsDelta).OrderByDescending(r => r.Version).FirstOrDefault();
        }

        private static SemanticVersion TryParseVersion(string version)
        {
            try
            {
                return new SemanticVersion(version);
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
            {
                return null;
            }
        }

        private static string GetAppDirectory(Assembly caller)
        {
            return Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? caller).Location);
        }
    }
}
