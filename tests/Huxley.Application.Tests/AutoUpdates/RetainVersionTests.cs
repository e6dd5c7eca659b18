/*
 * Runs the update service's cycle with a scripted update helper to check how a major update keeps
 * the previous version. The previous version is extracted to a retained folder with automatic
 * updates off, a registry key points at it, packages are backed up, and retained versions beyond
 * the number kept are removed. The status store is shared by the retain service and the retry
 * service, so a failed step is recorded there and then resumed or rolled back on a later cycle.
 * Each test starts from an install of 1.1.0 that the constructor has already backed up.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.UI.Forms.Controls;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.Utilities.Context;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class RetainVersionTests : AutoUpdateTests
    {
        private readonly RetainOldVersionProcessStatusStore _store = new RetainOldVersionProcessStatusStore();
        private readonly RecordingNotifications _notifications = new RecordingNotifications();
        private readonly RetainVersionService _retainVersionService;
        private readonly string _retained;

        public RetainVersionTests()
        {
            // Each test runs as if installed in app-1.1.0, with a RELEASES file listing a 1.1.0
            // package, so the version retained by a cycle is 1.1.
            Configuration.ApplicationPath = Path.Combine(Root, "install", "app-1.1.0");
            _retained = Path.Combine(Root, "retained");
            File.WriteAllText(Path.Combine(Root, "install", "packages", "RELEASES"), WritePackage(Path.Combine(Root, "install", "packages"), "1.1.0"));
            // The status store and retained folder are the same objects that every cycle's retry
            // and removal services use, so state carries across RunCycle calls within one test.
            _retainVersionService = new RetainVersionService(new FileSystem(), Configuration, new RetryAction(), CurrentUser, new NetworkLibrary(),
                new RetainedVersionsInfoProvider(LocalMachine, Configuration), _store, new TelemetryTracker("1.1", false),
                new ReleasesEntryInfoProvider(), new FolderAbstraction(_retained));
            // As the install event does.
            _retainVersionService.BackUpLatestHuxleyVersion().Wait();
        }

        /// <summary>
        /// Appends the version text to a fixed folder-name prefix, so "0.8", "0.9" and "1.1" give
        /// sibling folders under the retained root.
        /// </summary>
        private string RetainedFolder(string version) => Path.Combine(_retained, "VALNEVIK AccountRight " + version);

        /// <summary>
        /// One cycle of the update service, as CSMDIParent starts it, around an update helper that
        /// applies 1.2.0 over 1.1.0 (or finds nothing).
        /// </summary>
        private Task RunCycle(bool updateAvailable)
        {
            var fileSystem = new FileSystem();
            var retainedVersions = new RetainedVersionsInfoProvider(LocalMachine, Configuration);
            var removal = new RetainVersionRemovalService(Configuration, fileSystem, retainedVersions, CurrentUser, new FolderAbstraction(_retained),
                new ShortcutFactory(Configuration, fileSystem, new FolderShellLink(Path.Combine(Root, "links")), new RetryAction()), new SystemProcess());
            var retry = new RetainVersionRetryService(_store, _retainVersionService, new NetworkLibrary(), retainedVersions, Configuration, null);
            var notification = new AutoUpdateNotification(_notifications, new TelemetryTracker("1.1", false), null, Configuration,
                new AutoUpdateUserSettings(), new AutoUpdateErrorNotificationMessageProvider(), new NetworkLibrary());
            var service = new AutoUpdateService(Configuration, new TelemetryTracker("1.1", false), new SquirrelHelperFactory(), new AutoUpdateUserSettings());
            // Its download writes a 1.2.0 package into the packages folder, which the backup
            // assertion later expects under packages/OlderVersion.
            var helper = new AppliedUpdate(updateAvailable, () => WritePackage(Path.Combine(Root, "install", "packages"), "1.2.0"));
            return service.DoUpdateIfAvailable(helper, null, notification, _retainVersionService, retry, removal);
        }

        private void AddRetainedVersion(string version)
        {
            // Sets up a retained version the way the assertions read one: an executable in its
            // folder, a configuration marking it as a retained old version, and a client key whose
            // default value is the folder plus a trailing backslash.
            Write(Path.Combine(RetainedFolder(version), "Huxley.Application.exe"), "client " + version);
            ConfigurationHelper.SetAppSettingsToSpecifiedExeConfiguration(Path.Combine(RetainedFolder(version), "Huxley.Application.exe"),
                new[] { new System.Collections.Generic.KeyValuePair<string, string>("IsAutoUpdateRetainedOldVersion", "true") });
            CurrentUser.CreateSubKey(ClientKey + version).SetValue(null, RetainedFolder(version) + "\\");
        }

        [Fact]
        public async Task AMajorUpdateRetainsThePreviousVersionBacksUpThePackagesAndRemovesRetainedVersionsBeyondTheNumberKept()
        {
            // With 0.8 and 0.9 already retained and 1.1 added by the cycle, the oldest, 0.8, must
            // go with its key while 0.9 stays, leaving two retained versions.
            AddRetainedVersion("0.8");
            AddRetainedVersion("0.9");

            await RunCycle(updateAvailable: true);

            var retainedExe = Path.Combine(RetainedFolder("1.1"), "Huxley.Application.exe");
            // The retained executable comes from the 1.1.0 package, and its configuration has
            // automatic updates off.
            Assert.Equal("client 1.1.0", File.ReadAllText(retainedExe));
            Assert.Equal("false", ConfigurationHelper.GetAppSettingValueFromSpecifiedExeConfiguration(retainedExe, "AutoUpdateEnabled"));
            Assert.Equal(RetainedFolder("1.1") + "\\", RegistryValue(CurrentUser, ClientKey + "1.1", null));
            Assert.True(File.Exists(Path.Combine(Root, "install", "packages", "OlderVersion", "AccountRight-1.2.0-full.nupkg")));
            Assert.False(Directory.Exists(RetainedFolder("0.8")));
            Assert.Null(CurrentUser.GetRegistrySubKey(ClientKey + "0.8").GetRegistryKey());
            Assert.True(Directory.Exists(RetainedFolder("0.9")));
            // Exactly one notification is shown, the one announcing the installed update.
            Assert.Equal("We've installed an update", Assert.Single(_notifications.Notifications).Caption);
        }

        [Fact]
        public async Task AFailedRetainIsRetriedFromTheFailedStepOnTheNextCheck()
        {
            // A file at the retained folder's path blocks extraction, so the first cycle fails and
            // the store records NugetPackageExtraction as the step to resume from.
            Write(RetainedFolder("1.1"), "in the way");

            await RunCycle(updateAvailable: true);
            Assert.Equal(RetainOldVersionProcessValue.NugetPackageExtraction, _store.GetRetainOldVersionProcessStatus().ProcessValue);

            // With the blocking file gone, a cycle with no update still runs the retry, which must
            // finish extraction and the registry key and then clear the status.
            File.Delete(RetainedFolder("1.1"));
            await RunCycle(updateAvailable: false);

            Assert.True(File.Exists(Path.Combine(RetainedFolder("1.1"), "Huxley.Application.exe")));
            Assert.Equal(RetainedFolder("1.1") + "\\", RegistryValue(CurrentUser, ClientKey + "1.1", null));
            Assert.Null(_store.GetRetainOldVersionProcessStatus());
        }

        [Fact]
        public async Task ARetainThatFailedThreeTimesIsRolledBack()
        {
            // Recreates a retain left half done: a partly extracted folder, its registry key, and
            // a status already at three attempts on the UpdateRegistryKey step; a cycle with no
            // update must delete both and clear the status instead of retrying.
            Write(Path.Combine(RetainedFolder("1.1"), "Huxley.Application.exe"), "partly extracted");
            CurrentUser.CreateSubKey(ClientKey + "1.1").SetValue(null, RetainedFolder("1.1") + "\\");
            _store.SetRetainOldVersionProcessStatus(new RetainOldVersionProcessStatus
            {
                ProcessValue = RetainOldVersionProcessValue.UpdateRegistryKey, AttemptCount = 3, Version = "1.1.0"
            });

            await RunCycle(updateAvailable: false);

            Assert.False(Directory.Exists(RetainedFolder("1.1")));
            Assert.Null(CurrentUser.GetRegistrySubKey(ClientKey + "1.1").GetRegistryKey());
            Assert.Null(_store.GetRetainOldVersionProcessStatus());
        }

        /// <summary>
        /// Scripts an update helper that reports whether an update is available, runs the given
        /// action as its download and reports 1.2.0 applied over 1.1.0.
        /// </summary>
        private class AppliedUpdate : IAutoUpdateHelper
        {
            private readonly bool _available;
            private readonly Action _download;

            public AppliedUpdate(bool available, Action download)
            {
                _available = available;
                _download = download;
            }

            /// <summary>
            /// Reports availability without taking any lock.
            /// </summary>
            public Task<bool> LockUpdateProcessAndCheckForUpdateIfAvailable(IProgress<UpdateProgress> progress) => Task.FromResult(_available);

            public Task<UpdateDownloadInfo> DownloadUpdateIfAvailable(IProgress<UpdateProgress> progress)
            {
                _download();
                return Task.FromResult(new UpdateDownloadInfo("1.2.0", 1, 0));
            }

            public Task<UpdateApplyInfo> ApplyUpdate(IProgress<UpdateProgress> progress)
            {
                var current = new HuxleyVersion(new Version(1, 1, 0));
                var applied = new HuxleyVersion(new Version(1, 2, 0));
                return Task.FromResult(new UpdateApplyInfo(current, applied, 0, applied.CompareVersion(current)));
            }

            public void Dispose()
            {
            }
        }
    }
}
