/*
 * Gives the auto-update tests a setting of their own: a temporary root folder, the application
 * data environment variables pointed inside it, two registry roots under a fresh HKCU subkey, and
 * a configuration whose application path is an app-1.0.0 folder inside the root. Helpers write
 * plain files and Squirrel-style full packages along with their RELEASES lines. Small classes keep
 * shortcuts, app folders and notifications inside the test. Dispose undoes the setup in reverse
 * order: registry, environment variables, then the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using Squirrel.Shell;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    /// <summary>
    /// Base of the auto-update tests: a folder of their own, with the user's application data
    /// folders moved into it, and registry roots under a key of their own; all removed afterwards.
    /// </summary>
    public abstract class AutoUpdateTests : IDisposable
    {
        /// <summary>The key under HKCU that holds each installed version's folder.</summary>
        protected const string ClientKey = @"Software\VALNEVIK\AccountRight Client\";
        /// <summary>
        /// On Unix, .NET takes the application data and local application data folders from these
        /// two variables, so pointing them into Root moves both.
        /// </summary>
        private static readonly string[] RedirectedFolders = { "XDG_CONFIG_HOME", "XDG_DATA_HOME" };
        /// <summary>
        /// Holds each variable's value from before the test; a null value is restored by removing
        /// the variable again.
        /// </summary>
        private readonly Dictionary<string, string> _savedFolders = new Dictionary<string, string>();
        private const string RegistryParent = @"Software\HuxleyTests";
        /// <summary>
        /// A new GUID per test instance, so keys left over from an earlier run can't mix with this
        /// one.
        /// </summary>
        private readonly string _registryRoot = RegistryParent + @"\" + Guid.NewGuid().ToString("N");

        protected AutoUpdateTests()
        {
            Root = Path.Combine(Path.GetTempPath(), "huxley-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            foreach (var variable in RedirectedFolders)
            {
                _savedFolders[variable] = Environment.GetEnvironmentVariable(variable);
                Environment.SetEnvironmentVariable(variable, Path.Combine(Root, variable));
            }

            // Both roots are subkeys of HKCU, including the one used as HKLM, so the tests need no
            // administrator rights.
            CurrentUser = new Registry(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_registryRoot + @"\HKCU"));
            LocalMachine = new Registry(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_registryRoot + @"\HKLM"));
            // Windows always holds the uninstall key, with or without entries.
            LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").Dispose();
            // The install root is therefore Root\install, with the running version in an app-1.0.0
            // folder under it, the layout the update code expects.
            Configuration = new TestConfiguration { ApplicationPath = Path.Combine(Root, "install", "app-1.0.0") };
            Directory.CreateDirectory(Configuration.ApplicationPath);
        }

        protected string Root { get; }
        protected IRegistry CurrentUser { get; }
        protected IRegistry LocalMachine { get; }
        protected TestConfiguration Configuration { get; }

        protected string Write(string path, string content)
        {
            var fullPath = Path.Combine(Root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.WriteAllText(fullPath, content);
            return fullPath;
        }

        /// <summary>
        /// Writes AccountRight-&lt;version&gt;-full.nupkg, holding Huxley.Application.exe (or, where
        /// given, the program's files), into the folder and returns its RELEASES line.
        /// </summary>
        protected string WritePackage(string folder, string version, string programFolder = null)
        {
            // The version in the file name must match the one in the nuspec written below.
            var fileName = $"AccountRight-{version}-full.nupkg";
            var path = Path.Combine(folder, fileName);
            Directory.CreateDirectory(folder);
            using (var package = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                AddEntry(package, "AccountRight.nuspec", $"<?xml version=\"1.0\"?><package xmlns=\"http://schemas.microsoft.com/packaging/2013/05/nuspec.xsd\"><metadata><id>AccountRight</id><version>{version}</version><authors>VALNEVIK</authors><description>Client</description></metadata></package>");
                if (programFolder == null)
                {
                    // The placeholder content carries the version, so packages of different
                    // versions differ in bytes and in hash.
                    AddEntry(package, "lib/net45/Huxley.Application.exe", "client " + version);
                }
                else
                {
                    // Only the folder's top-level files go into lib/net45; subfolders are not
                    // packaged.
                    foreach (var file in Directory.GetFiles(programFolder))
                    {
                        package.CreateEntryFromFile(file, "lib/net45/" + Path.GetFileName(file));
                    }
                }
            }

            // The hash is taken over the finished file, after the archive is disposed and flushed.
            using (var sha1 = SHA1.Create())
            {
                // BitConverter gives pairs such as "AB-CD", and removing the dashes leaves "ABCD".
                // The line then reads "<hash> AccountRight-<version>-full.nupkg <size in bytes>",
                // the format RELEASES entries are parsed from.
                var hash = BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(path))).Replace("-", string.Empty);
                return $"{hash} {fileName} {new FileInfo(path).Length}";
            }
        }

        private static void AddEntry(ZipArchive package, string name, string content)
        {
            // Disposing the writer closes the entry. A ZipArchive in Create mode allows only one
            // open entry at a time, so the next CreateEntry depends on this.
            using (var writer = new StreamWriter(package.CreateEntry(name).Open()))
            {
                writer.Write(content);
            }
        }

        protected object RegistryValue(IRegistry root, string key, string name) => root.GetRegistrySubKey(key).GetValue(name);

        public void Dispose()
        {
            // The wrappers are disposed first, so no open handle remains on the keys that are
            // deleted next.
            CurrentUser.Dispose();
            LocalMachine.Dispose();
            // Removes this test's tree, then the shared parent. A key that is already missing is
            // not an error at either step.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(_registryRoot, false);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(RegistryParent, false);
            foreach (var folder in _savedFolders)
            {
                Environment.SetEnvironmentVariable(folder.Key, folder.Value);
            }

            // The folder goes last, after the environment variables no longer point into it.
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Fixed settings for the update code. Each failure threshold of 1 means a single failed
        /// check, download or apply is already enough to notify the user.
        /// </summary>
        protected class TestConfiguration : IConfiguration
        {
            public string ApplicationPath { get; set; }
            public bool IsAutoUpdateEnabled => true;
            public string AutoUpdateUrl { get; set; }
            public double PollingIntervalInMinutes => 60;
            public bool DeltaUpdatesEnabled => false;
            public int NotifyUserAfterApplyFailureThreshold => 1;
            public int NotifyUserAfterDownloadFailureThreshold => 1;
            public int NotifyUserAfterCheckFailureThreshold => 1;
            public string AutoUpdateTroubleShootLink => "https://help.example/troubleshoot";
            public string ApplicationVersion { get; set; } = "1.0.0.0";
            public string MsiInstallationDirectoryPrefix => "VALNEVIK AccountRight ";
            public int NoOfRetainedVersions => 2;
            public string VersionRetainProcessLearnMoreLink => "https://help.example/retain";
            public string AutoUpdateReleaseNotes => "https://help.example/notes";
            /// <summary>
            /// The only member that reads a real file: the app setting of the given exe's
            /// configuration, through the program's helper.
            /// </summary>
            public string IsAutoUpdateRetainedOldVersion(string exePath, string key) => Utilities.Context.ConfigurationHelper.GetAppSettingValueFromSpecifiedExeConfiguration(exePath, key);
        }

        /// <summary>
        /// Keeps each location's shortcuts in a folder of the test.
        /// </summary>
        protected class FolderShellLink : IShellLink
        {
            private readonly string _root;

            public FolderShellLink(string root) => _root = root;

            /// <summary>
            /// Every location maps to a folder named after it under the root, and folderPath is not
            /// used. A link named "AccountRight" for the desktop becomes
            /// &lt;root&gt;\Desktop\AccountRight.lnk.
            /// </summary>
            public string GetLinkTarget(ShortcutLocation location, ShellLinkInfo link, string folderPath = "", bool createDirectory = true)
            {
                var folder = Path.Combine(_root, location.ToString());
                if (createDirectory) Directory.CreateDirectory(folder);
                return Path.Combine(folder, link.Name + ".lnk");
            }

            public List<string> GetLinksFromTarget(ShortcutLocation location, ShellLinkInfo link)
            {
                var folder = Path.Combine(_root, location.ToString());
                // A location with no folder yet gives an empty list. Otherwise each .lnk file is
                // opened and kept when its target matches the link's.
                return Directory.Exists(folder)
                    ? Directory.GetFiles(folder, "*.lnk").Where(f => new ShellLink(f).Target == link.Target).ToList()
                    : new List<string>();
            }

            public void Save(ShellLink shellLink, string linkFile) => shellLink.Save(linkFile);
        }

        protected class FolderAbstraction : IAppFolderAbstraction, IValnevikInstallationLocationAbstraction
        {
            private readonly string _root;

            public FolderAbstraction(string root) => _root = root;

            /// <summary>
            /// Only the context type picks the folder, so every folder type of one context shares a
            /// path.
            /// </summary>
            public string GetAppFolderPath(AppFolderType appFolderType, AppContextType appContextType) => Path.Combine(_root, appContextType.ToString());

            public string GetInstallationPath() => _root;
        }

        protected class NetworkLibrary : INetworkLibraryInfoProvider
        {
            public bool IsNetworkSetUp() => true;
        }

        protected class RecordingNotifications : IUserNotificationService
        {
            public List<ConfirmationNotification> Notifications { get; } = new List<ConfirmationNotification>();

            /// <summary>
            /// Notifications are only collected here, so a test can count and inspect them.
            /// </summary>
            public void RegisterNotification(ConfirmationNotification notification) => Notifications.Add(notification);
        }
    }
}
