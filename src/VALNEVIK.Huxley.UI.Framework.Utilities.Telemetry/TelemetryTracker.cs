/*
 * Turns usage events into single lines on a logger named Telemetry. The Set methods fill an
 * attribute dictionary that lasts as long as the tracker. Send and every public Track method pass
 * through the private Track, which puts the client version and the current attributes before the
 * event's own properties. When the tracker was built disabled, Track returns at once: attributes
 * are still stored, but nothing is written.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry.TrackableMetrics;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry
{
    /// <summary>
    /// Writes each tracked event to the "Telemetry" log, with the client version and the
    /// attributes set so far, when telemetry is enabled; otherwise does nothing.
    /// </summary>
    public class TelemetryTracker : ITelemetryTracker
    {
        private static readonly ILogger Logger = LogManager.GetLogger("Telemetry");
        private readonly string _huxleyVersion;
        private readonly bool _enabled;
        /// <summary>
        /// Context attributes keyed by name. A later Set call overwrites the same keys, so each
        /// event carries the latest values. The code shown never removes an entry.
        /// </summary>
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

        public TelemetryTracker(string huxleyVersion, bool enabled)
        {
            _huxleyVersion = huxleyVersion;
            _enabled = enabled;
        }

        public void SetApplicationSessionId(string sessionId)
        {
            _attributes["SessionId"] = sessionId;
        }

        /// <summary>
        /// Stores all six company-file attributes together. A null argument is stored as null and
        /// later prints as nothing after the equals sign.
        /// </summary>
        public void SetCompanyFileAttributes(string dataFileGuid, string companyFileType, string complianceRegion, string productCode, string serialNumberHash, string loginSessionId)
        {
            _attributes["DataFileGuid"] = dataFileGuid;
            _attributes["CompanyFileType"] = companyFileType;
            _attributes["ComplianceRegion"] = complianceRegion;
            _attributes["ProductCode"] = productCode;
            _attributes["SerialNumberHash"] = serialNumberHash;
            _attributes["LoginSessionId"] = loginSessionId;
        }

        public void SetIdentityToken(string myUserId)
        {
            _attributes["MyUserId"] = myUserId;
        }

        /// <summary>
        /// Each metric becomes a name/value pair, and the event's own Value is added last under the
        /// name Value. A metric that is also named Value therefore appears twice in the line
        /// instead of being replaced.
        /// </summary>
        public void Send(TrackableData data)
        {
            Track(data.Name, data.Metrics.Select(m => (m.Key, (object)m.Value)).Append(("Value", data.Value)).ToArray());
        }

        public void TrackStartupLaunch(bool isRetainedVersion, string displayResolutions, string windowsScaling)
            => Track("StartupLaunch", ("IsRetainedVersion", isRetainedVersion), ("DisplayResolutions", displayResolutions), ("WindowsScaling", windowsScaling));

        public void TrackCloseApplication() => Track("CloseApplication");

        public void TrackOpenCompanyFileEntryPoint(string entryPoint) => Track("OpenCompanyFileEntryPoint", ("EntryPoint", entryPoint));

        public void TrackOpenCompanyFile(bool isReadOnly, bool promptForBackupOnClose)
            => Track("OpenCompanyFile", ("IsReadOnly", isReadOnly), ("PromptForBackupOnClose", promptForBackupOnClose));

        public void TrackLendingHubFeatures(TrackableMetricValue.LendingHubAction action) => Track("LendingHubFeatures", ("Action", action));

        public void TrackRestrictedAccessAlert() => Track("RestrictedAccessAlert");

        public void TrackServiceOptionsLaunch(string serviceOptionName, string browser, string browserVersion)
            => Track("ServiceOptionsLaunch", ("ServiceOption", serviceOptionName), ("Browser", browser), ("BrowserVersion", browserVersion));

        public void TrackOnDemandUpdateAction(bool updateNow) => Track("OnDemandUpdateAction", ("UpdateNow", updateNow));

        public void TrackCheckingUpdates(string updateUrl) => Track("CheckingUpdates", ("UpdateUrl", updateUrl));

        public void TrackUpdateDownloaded(string version, long packageSize, double timeToDownloadInSeconds)
            => Track("UpdateDownloaded", ("Version", version), ("PackageSize", packageSize), ("TimeToDownloadInSeconds", timeToDownloadInSeconds));

        public void TrackUpdateApplied(string packageVersion, double timeToApplyInSeconds)
            => Track("UpdateApplied", ("PackageVersion", packageVersion), ("TimeToApplyInSeconds", timeToApplyInSeconds));

        public void TrackUpdateNotificationAction(bool restartNow) => Track("UpdateNotificationAction", ("RestartNow", restartNow));

        public void TrackUpdateFailureNotification(string eventName, UpdateStage updateStage)
            => Track("UpdateFailureNotification", ("Event", eventName), ("UpdateStage", updateStage));

        public void TrackRetainOldVersionFailureNotification(string eventName) => Track("RetainOldVersionFailureNotification", ("Event", eventName));

        public void TrackSuccessfulRetainedOlderVersion() => Track("SuccessfulRetainedOlderVersion");

        public void TrackSuccessfulBackupCurrentVersion() => Track("SuccessfulBackupCurrentVersion");

        /// <summary>
        /// Properties arrive as (name, value) tuples boxed to object, so booleans, numbers and
        /// enums are formatted by their own ToString when the line is built.
        /// </summary>
        private void Track(string eventName, params (string Name, object Value)[] properties)
        {
            if (!_enabled)
            {
                return;
            }

            // The order in the line is fixed: HuxleyVersion first, then the stored attributes in
            // dictionary order, then the event's properties. For example, after
            // SetApplicationSessionId("s1"), TrackOpenCompanyFile(true, false) logs "Telemetry
            // OpenCompanyFile: HuxleyVersion=<version>, SessionId=s1, IsReadOnly=True,
            // PromptForBackupOnClose=False".
            var values = new[] { ("HuxleyVersion", (object)_huxleyVersion) }
                .Concat(_attributes.Select(a => (a.Key, (object)a.Value)))
                .Concat(properties)
                .Select(p => $"{p.Item1}={p.Item2}");
            Logger.Information($"Telemetry {eventName}: {string.Join(", ", values)}");
        }
    }
}
