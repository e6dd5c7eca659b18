/*
 * Turns update outcomes into user notifications registered with the notification service: an
 * installed update awaiting restart, a failed update, and a version that could not be retained.
 * Each notification carries its text, a link target from configuration and button handlers as
 * closures, so nothing runs until the user sees or clicks it. Telemetry is recorded when failure
 * notices are shown or their link is opened, and when the restart prompt is answered. Accepting
 * the restart for a major version first enqueues a company file upgrade, then restarts through the
 * update service passed in by the caller.
 */
using System;
using System.Diagnostics;
using System.Text;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using VALNEVIK.Huxley.Application.Properties;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    class AutoUpdateNotification : IAutoUpdateNotification
    {
        private readonly IUserNotificationService _notificationService;
        private readonly ITelemetryTracker _telemetryTracker;
        private readonly IAutoUpdateCompanyFileUpgradeService _companyFileUpgradeService;
        private readonly IConfiguration _configuration;
        private readonly IAutoUpdateUserSettings _updateUserSettings;
        private readonly IAutoUpdateErrorNotificationMessageProvider _autoUpdateErrorNotificationMessageProvider;
        private readonly INetworkLibraryInfoProvider _networkLibraryInfoProvider;
        /// <summary>
        /// Event names passed to telemetry. UserNotified is shared by the update-failure and
        /// retain-failure notices.
        /// </summary>
        private const string UserNotifiedOnFailureEvent = "UserNotified";
        private const string UserAccessedOnlineTroubleshootingEvent = "OpenedOnlineTroubleshooting";

        /// <summary>
        /// Static, so every instance logs through the same dispatcher to memory and to the class
        /// logger.
        /// </summary>
        private static readonly ILogger Logger =
            new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        public AutoUpdateNotification(IUserNotificationService notificationService,
            ITelemetryTracker telemetryTracker,
            IAutoUpdateCompanyFileUpgradeService companyFileUpgradeService,
            IConfiguration configuration,
            IAutoUpdateUserSettings updateUserSettings,
            IAutoUpdateErrorNotificationMessageProvider autoUpdateErrorNotificationMessageProvider,
            INetworkLibraryInfoProvider networkLibraryInfoProvider)
        {
            _notificationService = notificationService;
            _telemetryTracker = telemetryTracker;
            _companyFileUpgradeService = companyFileUpgradeService;
            _configuration = configuration;
            _updateUserSettings = updateUserSettings;
            _autoUpdateErrorNotificationMessageProvider = autoUpdateErrorNotificationMessageProvider;
            _networkLibraryInfoProvider = networkLibraryInfoProvider;
        }
        public void NotifyUpdateAvailable(UpdateApplyInfo applyInfo, IAutoUpdateService autoUpdateService,
            RetainVersionRetryInfo retryInfo)
        {
            var detailTextStringBuilder = new StringBuilder();
            // Major versions warn in the detail text that the company file will be upgraded the
            // next time it is closed.
            if (applyInfo.IsMajorVersion)
            {
                detailTextStringBuilder.Append(
                    "Your company file will be upgraded the next time it's closed. This usually takes just a minute or two, but larger files sometimes take a little longer.");
            }
            var showLearnMoreWarningInDetailText = false;

            // When retryInfo is null, retryInfo?.Status == false evaluates to false, so the
            // AttemptCount read after && never sees null. The warning needs a network setup, a
            // recorded failed retain and at least one attempt.
            if (_networkLibraryInfoProvider.IsNetworkSetUp() && retryInfo?.Status == false && retryInfo.AttemptCount >= 1)
            {
                var versionRetainingFailureMessage =
                    "The update was successful, but we couldn't retain AccountRight " + retryInfo.Version +
                    ". <LINK>Learn more</LINK>";
                // Two line breaks separate the retain warning from the major-version text only
                // when both are present.
                if (detailTextStringBuilder.Length > 0)
                {
                    detailTextStringBuilder.AppendLine();
                    detailTextStringBuilder.AppendLine();
                }

                // This flag drives DetailedTextLinkUrl below, so the detail text's Learn more link
                // points at the retain help page. Otherwise that URL is empty.
                showLearnMoreWarningInDetailText = true;
                detailTextStringBuilder.Append(versionRetainingFailureMessage);
            }

            var messageStringBuilder = new StringBuilder();
            messageStringBuilder.Append($"AccountRight {applyInfo.AppliedVersion} was installed. Restart AccountRight to finish updating.");
            messageStringBuilder.AppendLine();
            messageStringBuilder.AppendLine();
            messageStringBuilder.Append("See the <LINK>release notes</LINK> to learn what's new.");

            // DetailImage shows the warning icon only when some detail text was built.
            _notificationService.RegisterNotification(new ConfirmationNotification
            {
                Caption = "We've installed an update",
                Message = messageStringBuilder.ToString(),
                LinkUrl = _configuration.AutoUpdateReleaseNotes,
                DetailedTextLinkUrl = showLearnMoreWarningInDetailText ? _configuration.VersionRetainProcessLearnMoreLink : string.Empty,
                YesAction = new NotificationAction
                {
                    Text = "Restart AccountRight",
                    Handler = () =>
                    {
                        _telemetryTracker.TrackUpdateNotificationAction(true);
                        // Only major versions enqueue a company file upgrade, and the restart
                        // below happens whether or not that succeeds.
                        if (applyInfo.IsMajorVersion)
                        {
                            var timer = new Stopwatch();
                            try
                            {

                                timer.Start();
                                // With no upgrade service, the ?. yields null, so nothing is
                                // enqueued and nothing is logged. A thrown exception is logged and
                                // swallowed, so the user still gets the restart.
                                var dataFileguid = _companyFileUpgradeService?.UpgradeCompanyFile();
                                if (dataFileguid != null)
                                {
                                    Logger.Information($"Enqueued upgrade for data file guid {dataFileguid}");
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorException("Failed to enqueue company file for upgrade", ex);
                            }

                            // Elapsed time is logged on both the success and the failure path.
                            timer.Stop();
                            Logger.Information($"Time taken to enqueue company file upgrade {timer.Elapsed.TotalMilliseconds}ms");
                        }

                        autoUpdateService.RestartApp();
                        return true;
                    }
                },
                NoAction = new NotificationAction
                {
                    Text = "Restart Later",
                    Handler = () =>
                    {
                        // Restart Later only records the declined choice in telemetry.
                        _telemetryTracker.TrackUpdateNotificationAction(false);
                        return true;
                    }
                },
                DetailText = detailTextStringBuilder.ToString(),
                DetailImage = detailTextStringBuilder.Length > 0 ? Resources.warning : null

            });
        }

        public void NotifyUpdateFailure(Action onCloseAction, Exception ex, UpdateStage updateStage)
        {
            // The provider supplies the generic sentence plus any stage-specific hint. The
            // troubleshooting sentence is appended after a blank line.
            var generatedMessage = _autoUpdateErrorNotificationMessageProvider.GenerateMessage(ex, updateStage);
            // Both telemetry callbacks are handed to the notification and fire later, when it is
            // displayed or its link is followed, tagged with the failed stage.
            Action displayActionWithTelemetry =
                () => _telemetryTracker.TrackUpdateFailureNotification(UserNotifiedOnFailureEvent, updateStage);

            Action troubleShootingLinkActionWithTelemetry =
                () => _telemetryTracker.TrackUpdateFailureNotification(UserAccessedOnlineTroubleshootingEvent, updateStage);

            var messageStringBuilder = new StringBuilder();
            messageStringBuilder.Append(generatedMessage);
            messageStringBuilder.AppendLine();
            messageStringBuilder.AppendLine();
            messageStringBuilder.Append("Please review our <LINK>Installation troubleshooting</LINK> guide.");

            _notificationService.RegisterNotification(new ConfirmationNotification
            {
                Caption = "Update failed",
                Message = messageStringBuilder.ToString(),
                LinkUrl = _configuration.AutoUpdateTroubleShootLink,
                OnDisplayAction = displayActionWithTelemetry,
                TelemetryOnHyperlinkAction = troubleShootingLinkActionWithTelemetry,
                NoAction = new NotificationAction
                {
                    Text = "Close",
                    Handler = () =>
                    {
                        // Close hands control back to the caller through onCloseAction.
                        onCloseAction.Invoke();
                        return true;
                    }
                }
            });
        }

        /// <summary>
        /// Standalone notice for a failed retain. It has a Learn more link to the retain help page
        /// and a single Close button whose handler only returns true.
        /// </summary>
        public void NotifyRetainVersionFailure(string version)
        {
            Action displayActionWithTelemetry =
                () => _telemetryTracker.TrackRetainOldVersionFailureNotification(UserNotifiedOnFailureEvent);

            _notificationService.RegisterNotification(new ConfirmationNotification
            {
                Caption = "We've installed an update",
                Message = $"The update was successful, but we couldn’t retain AccountRight {version}. <LINK>Learn more</LINK>",
                LinkUrl = _configuration.VersionRetainProcessLearnMoreLink,
                OnDisplayAction = displayActionWithTelemetry,
                NoAction = new NotificationAction
                {
                    Text = "Close",
                    Handler = () => true
                }
            }); ;
        }
    }
}
