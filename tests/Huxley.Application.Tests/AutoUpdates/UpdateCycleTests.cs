/*
 * Runs the update service's cycle against two failing updates and checks that each failure is both
 * thrown and reported to the user. The first uses the real helper on a local feed whose package
 * fails the signature and signer checks. That package is downloaded but not applied, the apply
 * error count rises and an "Update failed" notification is shown. The second uses a helper whose
 * download throws, and checks that the notification names a likely cause.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.Application.AutoUpdates.Security;
using VALNEVIK.Huxley.UI.Forms.Controls;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class UpdateCycleTests : AutoUpdateTests
    {
        private readonly RecordingNotifications _notifications = new RecordingNotifications();

        private AutoUpdateService CreateService() =>
            new AutoUpdateService(Configuration, new TelemetryTracker("1.0", false), new SquirrelHelperFactory(), new AutoUpdateUserSettings(), null, new Online());

        private AutoUpdateNotification CreateNotification() =>
            new AutoUpdateNotification(_notifications, new TelemetryTracker("1.0", false), null, Configuration, new AutoUpdateUserSettings(),
                new AutoUpdateErrorNotificationMessageProvider(), new NetworkLibrary());

        [Fact]
        public async Task AnUnsignedPackageIsDownloadedButRefusedAndTheFailureIsCountedAndReported()
        {
            var feed = Path.Combine(Root, "feed");
            // Lists a 99.0.1 package in a local feed; the later assertions show the helper
            // downloads it, so the cycle treats it as newer.
            File.WriteAllText(Path.Combine(feed, "RELEASES"), WritePackage(feed, "99.0.1"));
            // SquirrelHelper and UpdateManager take the install root from the folder above the running code.
            var installRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SquirrelHelper).Assembly.Location), ".."));
            // The loop's verifier and helper, as AutoUpdateService builds them for each cycle.
            var config = new SquirrelHelperConfig
            {
                UpdatesLocation = feed,
                Verifier = new NugetPackageVerifier(new IReleaseVerificationProvider[]
                {
                    new NugetSignatureVerificationProvider(),
                    new NugetSignerCertificateVerificationProvider("VALNEVIK Technology Pty Ltd.")
                })
            };

            try
            {
                using (var helper = new SquirrelHelperFactory().Create(config))
                {
                    // Verification fails after the download, and the service must still let the
                    // exception out after reporting it.
                    await Assert.ThrowsAsync<ReleaseVerificationException>(() => CreateService().DoUpdateIfAvailable(helper, null, CreateNotification()));
                }

                // The package reaches the install root's packages folder but no app-99.0.1 folder
                // exists, so verification stopped the cycle between download and apply.
                Assert.True(File.Exists(Path.Combine(installRoot, "packages", "AccountRight-99.0.1-full.nupkg")));
                Assert.False(Directory.Exists(Path.Combine(installRoot, "app-99.0.1")));
                // One failed cycle must leave the apply error count in the AutoUpdate user
                // settings at 1.
                Assert.Equal(1, UserSettingsStoragePropertiesList.ReadValue<int>("AutoUpdate.settings", "AutoUpdateApplyErrorCount"));
                Assert.Equal("Update failed", Assert.Single(_notifications.Notifications).Caption);
            }
            finally
            {
                // Deletes the downloaded packages from the install root beside the test binaries,
                // which would otherwise remain for later runs.
                Directory.Delete(Path.Combine(installRoot, "packages"), true);
            }
        }

        [Fact]
        public async Task AFailedDownloadIsReportedWithTheLikelyCauseOfItsStage()
        {
            var helper = new FailingDownload(new IOException("There is not enough space on the disk."));

            await Assert.ThrowsAsync<IOException>(() => CreateService().DoUpdateIfAvailable(helper, null, CreateNotification()));

            // The notification gives a likely cause, here insufficient disk space, for a failure
            // at the download stage.
            Assert.Contains("insufficient disk space", Assert.Single(_notifications.Notifications).Message);
        }

        private class Online : INetworkInfoProvider
        {
            public bool IsInternetConnected() => true;
        }

        private class FailingDownload : IAutoUpdateHelper
        {
            private readonly Exception _exception;

            public FailingDownload(Exception exception) => _exception = exception;

            public Task<bool> LockUpdateProcessAndCheckForUpdateIfAvailable(IProgress<UpdateProgress> progress) => Task.FromResult(true);

            public Task<UpdateDownloadInfo> DownloadUpdateIfAvailable(IProgress<UpdateProgress> progress) => throw _exception;

            /// <summary>
            /// Apply throws a different exception type, so a cycle that went past the failed
            /// download would fail the IOException assertion.
            /// </summary>
            public Task<UpdateApplyInfo> ApplyUpdate(IProgress<UpdateProgress> progress) => throw new InvalidOperationException();

            public void Dispose()
            {
            }
        }
    }
}
