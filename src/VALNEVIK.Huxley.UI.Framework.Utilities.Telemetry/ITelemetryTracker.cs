/*
 * Declares the contract for recording usage events. The three Set methods store context attributes
 * that go with every event tracked after them. Send forwards a free-form event with its own
 * metrics. Each Track method records one named event with fixed properties, covering startup,
 * close, opening a company file, service launches and the update cycle. Set the session, company
 * file and identity attributes before tracking any event that should carry them.
 */
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry.TrackableMetrics;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry
{
    /// <summary>
    /// Records usage events. The Set methods give the attributes sent with every later event.
    /// </summary>
    public interface ITelemetryTracker
    {
        void SetApplicationSessionId(string sessionId);
        void SetCompanyFileAttributes(string dataFileGuid, string companyFileType, string complianceRegion, string productCode, string serialNumberHash, string loginSessionId);
        void SetIdentityToken(string myUserId);

        void Send(TrackableData data);
        void TrackStartupLaunch(bool isRetainedVersion, string displayResolutions, string windowsScaling);
        void TrackCloseApplication();
        void TrackOpenCompanyFileEntryPoint(string entryPoint);
        void TrackOpenCompanyFile(bool isReadOnly, bool promptForBackupOnClose);
        void TrackLendingHubFeatures(TrackableMetricValue.LendingHubAction action);
        void TrackRestrictedAccessAlert();
        void TrackServiceOptionsLaunch(string serviceOptionName, string browser, string browserVersion);

        /// <summary>
        /// These are the update-cycle events: the user's choice to update, then download, apply,
        /// restart, and the path that keeps the old version.
        /// </summary>
        void TrackOnDemandUpdateAction(bool updateNow);
        void TrackCheckingUpdates(string updateUrl);
        void TrackUpdateDownloaded(string version, long packageSize, double timeToDownloadInSeconds);
        void TrackUpdateApplied(string packageVersion, double timeToApplyInSeconds);
        void TrackUpdateNotificationAction(bool restartNow);
        void TrackUpdateFailureNotification(string eventName, UpdateStage updateStage);
        void TrackRetainOldVersionFailureNotification(string eventName);
        void TrackSuccessfulRetainedOlderVersion();
        void TrackSuccessfulBackupCurrentVersion();
    }
}
