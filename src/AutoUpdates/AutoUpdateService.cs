/*
 * Runs a background polling loop that checks a configured update feed, downloads and applies an
 * update, then runs version-retention housekeeping and notifies the user.
 * BeginCheckForUpdateLongRunningTask builds a verifying helper config each cycle, creates a
 * disposable helper from the factory and hands it to DoUpdateIfAvailable. Any exception that
 * reaches the loop is reported as Failed and passed to the exception handler. Between cycles the
 * loop waits on an auto-reset event, with the polling interval as the timeout. CheckForUpdates
 * sets the event to start the next cycle early, and EndCheckForUpdates cancels the token source
 * and sets the event so the loop exits. Per-stage failure counters kept in user settings decide
 * when a failure is shown to the user.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Application.AutoUpdates.Security;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Forms.Controls;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class AutoUpdateService : IAutoUpdateService, IAutoUpdatedVersionProvider
    {
        private static readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());
        private readonly ITelemetryTracker _telemetryTracker;
        public const int DefaultPollingIntervalInMinutes = 60;
        private readonly IConfiguration _configuration;
        private readonly string _updatesLocation;
        private readonly double _pollingIntervalInMinutes;
        private readonly bool _getDeltaUpdates;
        private readonly CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Set to 1 with Interlocked.Exchange once a download succeeds, and reset to 0 in the
        /// finally block of DoUpdateIfAvailable; IsCurrentlyApplyingUpdate reads it.
        /// </summary>
        private int _isCurrentlyApplyingUpdates;
        private readonly IAutoUpdateHelperFactory _autoUpdateHelperFactory;
        private readonly IAutoUpdateUserSettings _userSettings;
        /// <summary>
        /// Auto-reset: one Set releases a single pending WaitOne and then clears itself, so several
        /// CheckForUpdates calls made before the wait collapse into one early cycle.
        /// </summary>
        private AutoResetEvent _setPollingEvent = new AutoResetEvent(false);
        /// <summary>
        /// Assigned by the polling loop at the start of each cycle; it stays null when
        /// DoUpdateIfAvailable is called without the loop, which is why every use of it is
        /// null-conditional.
        /// </summary>
        private IWindowsShutdownHandler _windowsShutdownHandler;
        private INetworkInfoProvider _networkInfoProvider;

        public AutoUpdateService(
            IConfiguration configuration,
            ITelemetryTracker tracker,
            IAutoUpdateHelperFactory helperFactory,
            IAutoUpdateUserSettings userSettings,
            CancellationTokenSource cancellationTokenSource = null,
            INetworkInfoProvider networkInfoProvider = null)
        {
            _configuration = configuration;
            // These configuration values are read once here, so a configuration change made after
            // construction does not reach the loop.
            _updatesLocation = configuration.AutoUpdateUrl;
            _pollingIntervalInMinutes = configuration.PollingIntervalInMinutes;
            _getDeltaUpdates = configuration.DeltaUpdatesEnabled;
            // A caller-supplied source lets the caller cancel the loop; otherwise only
            // EndCheckForUpdates cancels this one.
            _cancellationTokenSource = cancellationTokenSource ?? new CancellationTokenSource();
            _telemetryTracker = tracker;
            _autoUpdateHelperFactory = helperFactory;
            _userSettings = userSettings;
            _networkInfoProvider = networkInfoProvider ?? new NetworkInfoProvider();
        }

        public async Task BeginCheckForUpdateLongRunningTask(
            IAutoUpdateExceptionHandler exceptionHandler,
            IWindowsShutdownHandler windowsShutdownHandler,
            IAutoUpdateNotification notificationService,
            IProgress<UpdateProgress> progress,
            IRetainVersionService retainVersionService,
            IRetainVersionRetryService retainVersionRetryService,
            IRetainVersionRemovalService retainVersionRemovalService)
        {
            Logger?.Information("Begin check for auto updates long running task");
            // Cancellation is tested only here and once more before applying, so a cancel during a
            // check or download lets that stage finish first.
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // Reset progress
                    progress?.Report(new UpdateProgress() { Stage = UpdateStage.None });

                    _windowsShutdownHandler = windowsShutdownHandler;

                    Logger?.Information(
                        $"Start check cycle with config - [Url: {_updatesLocation}] - [Interval: {_pollingIntervalInMinutes} minute(s)] - [GetDelta: {_getDeltaUpdates}]");

                    // Rebuilt every cycle with two providers: a signature check and a
                    // signer-certificate check bound to a fixed publisher name.
                    NugetPackageVerifier verifier = new NugetPackageVerifier(
                        new System.Collections.Generic.List<IReleaseVerificationProvider>
                        {
                            new NugetSignatureVerificationProvider(),
                            new NugetSignerCertificateVerificationProvider("VALNEVIK Technology Pty Ltd.")
                        });

                    SquirrelHelperConfig autoUpdateConfig = new SquirrelHelperConfig
                    {
                        UpdatesLocation = _updatesLocation,
                        GetDeltaUpdates = _getDeltaUpdates,
                        Verifier = verifier
                    };

                    // A fresh helper is created for each cycle and disposed when the cycle ends,
                    // whether it succeeded or threw.
                    using (var squirrelHelper = _autoUpdateHelperFactory.Create(autoUpdateConfig))
                    {
                        await DoUpdateIfAvailable(squirrelHelper, progress, notificationService,
                            retainVersionService, retainVersionRetryService, retainVersionRemovalService,
                            exceptionHandler);
                    }
                }
                catch (Exception e)
                {
                    // DoUpdateIfAvailable's finally block has already reported Completed, so a
                    // failed cycle reports Completed and then Failed.
                    progress?.Report(new UpdateProgress() { Stage = UpdateStage.Failed });

                    exceptionHandler.Handle(e);
                }
                finally
                {
                    Logger?.Information("End check cycle");
                    // Runs after both success and failure, and returns when the interval elapses
                    // or the event is set. For example, an interval of 60 waits up to 60 minutes,
                    // and 0.5 waits up to 30 seconds.
                    _setPollingEvent.WaitOne(TimeSpan.FromMinutes(_pollingIntervalInMinutes));
                }
            }

            Logger?.Information("End check for auto updates long running task");
        }

        public void CheckForUpdates()
        {
            Logger?.Information("On demand check for updates");
            _setPollingEvent.Set();
        }

        /// <summary>
        /// Runs three stages (check, download, apply), each with its own error counter. A failure
        /// increments that stage's counter, notifies once the count reaches the stage's threshold,
        /// passing the matching reset method so the notification can clear it, and then rethrows. A
        /// success resets the stage's counter.
        /// </summary>
        public async Task DoUpdateIfAvailable(
            IAutoUpdateHelper squirrelHelper,
            IProgress<UpdateProgress> progress,
            IAutoUpdateNotification notificationService = null,
            IRetainVersionService retainVersionService = null,
            IRetainVersionRetryService retainVersionRetryService = null,
            IRetainVersionRemovalService retainVersionRemovalService = null,
            IAutoUpdateExceptionHandler exceptionHandler = null)
        {
            try
            {
                bool isUpdateAvailable = false;
                try
                {
                    isUpdateAvailable = await squirrelHelper.LockUpdateProcessAndCheckForUpdateIfAvailable(progress);
                }
                catch (Exception e)
                {
                    // Because of short-circuiting, a check failure is counted only when it is not
                    // a multi-instance exception and the machine is online. For example, with a
                    // threshold of 3, the third counted failure in a row notifies, and the count
                    // keeps growing until something resets it.
                    if (!ExcludedExceptions.IsMultiInstanceException(e) && _networkInfoProvider.IsInternetConnected() &&
                        _userSettings.IncrementCheckUpdateErrorCount() >= _configuration.NotifyUserAfterCheckFailureThreshold)
                    {
                        notificationService?.NotifyUpdateFailure(_userSettings.ResetCheckUpdateErrorCount, e, UpdateStage.CheckingForUpdates);
                    }

                    // Rethrown so that the polling loop reports Failed and the exception handler
                    // sees the error.
                    throw;
                }

                // we got here without exception, so reset counter
                _userSettings.ResetCheckUpdateErrorCount();

                _telemetryTracker.TrackCheckingUpdates(_updatesLocation);

                // Runs whether or not an update was found. If the call throws, ExecuteAndLog<T>
                // logs it, hands it to the handler and yields a new default RetainVersionRetryInfo
                // instead.
                RetainVersionRetryInfo retryInfo = await this.ExecuteAndLog(async () =>
                {
                    return await retainVersionRetryService?.Retry(isUpdateAvailable);
                }, exceptionHandler);

                if (isUpdateAvailable)
                {
                    UpdateDownloadInfo downloadInfo;
                    try
                    {
                        downloadInfo = await squirrelHelper.DownloadUpdateIfAvailable(progress);
                    }
                    catch (Exception e)
                    {
                        // Unlike the check stage, every download failure is counted, with no
                        // network or multi-instance filter.
                        if (_userSettings.IncrementDownloadErrorCount() >= _configuration.NotifyUserAfterDownloadFailureThreshold)
                        {
                            notificationService?.NotifyUpdateFailure( _userSettings.ResetDownloadErrorCount, e, UpdateStage.Downloading);
                        }

                        throw;
                    }

                    // A null result skips the apply stage and leaves the download counter
                    // unchanged, and the finally block still runs.
                    if (downloadInfo != null)
                    {
                        _userSettings.ResetDownloadErrorCount();

                        _telemetryTracker.TrackUpdateDownloaded(
                            downloadInfo.DownloadedVersion,
                            downloadInfo.PackageSize,
                            downloadInfo.TimeToDownload);

                        // The flag is raised before the cancellation test, so
                        // IsCurrentlyApplyingUpdate is true from here until the finally block,
                        // even when the apply is then skipped.
                        Interlocked.Exchange(ref _isCurrentlyApplyingUpdates, 1);
                        // If EndCheckForUpdates ran during the check or download, the method stops
                        // here before installing anything.
                        if (!_cancellationTokenSource.IsCancellationRequested)
                        {
                            // The warning stays up for the whole apply stage; the finally block
                            // removes it whenever ShutdownWarningInitiatedStatus is true,
                            // including after an exception or the early return below.
                            _windowsShutdownHandler?.SetShutdownWarningMessage();

                            UpdateApplyInfo updateApplyInfo = null;
                            try
                            {
                                updateApplyInfo = await squirrelHelper.ApplyUpdate(progress);
                            }
                            catch (Exception e)
                            {
                                if (_userSettings.IncrementErrorCount() >= _configuration.NotifyUserAfterApplyFailureThreshold)
                                {
                                    notificationService?.NotifyUpdateFailure(_userSettings.ResetErrorCount, e, UpdateStage.Installing);
                                }
                                throw;
                            }

                            // Returning here leaves the apply error counter as it was, and the
                            // finally block still clears the flag and reports Completed.
                            if (updateApplyInfo == null)
                            {
                                Logger?.Information("No updates to apply");
                                return;
                            }

                            // These are set only after a successful apply; otherwise the previous
                            // values are kept.
                            CurrentVersion = updateApplyInfo.CurrentVersion;
                            UpdatedVersion = updateApplyInfo.AppliedVersion;

                            // we got here without exception, so reset counter
                            _userSettings.ResetErrorCount();

                            _telemetryTracker.TrackUpdateApplied(
                                updateApplyInfo.AppliedVersion.PackageVersion,
                                updateApplyInfo.TimeToApply);


                            // On a major version, the outgoing version is retained against the new
                            // one and then backed up; otherwise only the backup runs. Each
                            // housekeeping step is wrapped on its own, so a failure is logged and
                            // handled while the later steps still run.
                            if (updateApplyInfo.IsMajorVersion)
                            {
                                await this.ExecuteAndLog(async () =>
                                {
                                    await retainVersionService?.RetainVersion(
                                        appToRetain: updateApplyInfo.CurrentVersion,
                                        latestApp: updateApplyInfo.AppliedVersion);

                                    await retainVersionService?.BackUpLatestHuxleyVersion();

                                }, exceptionHandler);
                            }
                            else
                            {
                                await this.ExecuteAndLog(async () =>
                                {
                                    await retainVersionService?.BackUpLatestHuxleyVersion();
                                }, exceptionHandler);
                            }

                            await this.ExecuteAndLog(async () =>
                            {
                                await retainVersionRemovalService?.SoftDeleteRetainedVersions();
                            }, exceptionHandler);

                            await this.ExecuteAndLog(async () =>
                            {
                                await retainVersionRemovalService?.DeleteObsoleteVersions();
                            }, exceptionHandler);

                            // Reached after every housekeeping step, even if some of them failed.
                            notificationService?.NotifyUpdateAvailable(updateApplyInfo, this, retryInfo);
                        }
                        else
                        {
                            Logger?.Information("Signal received to not proceed with applying updates");
                        }
                    }
                }
                else
                {
                    // The retain-failure notice is shown only when no update was found, the last
                    // retry reported false, and the attempt count has reached
                    // RetainVersionRetryService.MaxAttemptCount.
                    if (retryInfo?.Status == false)
                    {
                        if (retryInfo?.AttemptCount >= RetainVersionRetryService.MaxAttemptCount)
                        {
                            notificationService?.NotifyRetainVersionFailure(retryInfo.Version);
                        }
                    }
                    Logger?.Information("No Updates found");
                }
            }
            finally
            {
                if (_windowsShutdownHandler?.ShutdownWarningInitiatedStatus == true)
                {
                    _windowsShutdownHandler.DestroyShutdownWarningMessage();
                }

                _isCurrentlyApplyingUpdates = 0;
                progress?.Report(new UpdateProgress() { Stage = UpdateStage.Completed });
            }
        }

        /// <summary>
        /// True only between a successful download and the end of that same DoUpdateIfAvailable
        /// call.
        /// </summary>
        public bool IsCurrentlyApplyingUpdate => _isCurrentlyApplyingUpdates == 1;

        public HuxleyVersion CurrentVersion { get; private set; }
        public HuxleyVersion UpdatedVersion { get; private set; }

        /// <summary>
        /// Setting the event after cancelling cuts the current wait short, so the loop sees the
        /// cancellation at once instead of after a full interval.
        /// </summary>
        public void EndCheckForUpdates()
        {
            Logger?.Information("Cancelling check for auto updates");
            _cancellationTokenSource.Cancel();
            _setPollingEvent.Set();
        }

        public void RestartApp()
        {
            SquirrelHelper.RestartApp();
        }

        /// <summary>
        /// Logs any exception and passes it to the optional handler instead of letting it
        /// propagate.
        /// </summary>
        private async Task ExecuteAndLog(Func<Task> action, IAutoUpdateExceptionHandler exceptionHandler)
        {
            try
            {
                await action.Invoke();
            }
            catch (Exception exception)
            {
                Logger?.ErrorException(exception);
                exceptionHandler?.Handle(exception);
            }
        }

        private async Task<T> ExecuteAndLog<T>(Func<Task<T>> action, IAutoUpdateExceptionHandler exceptionHandler)
            where T : new()
        {
            // Starting from new T() means a caught exception yields a fresh default instance
            // rather than null.
            T response = new T();
            try
            {
                response = await action.Invoke();
            }
            catch (Exception exception)
            {
                Logger?.ErrorException(exception);
                exceptionHandler?.Handle(exception);
            }

            return response;
        }

    }
}
