namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry.TrackableMetrics
{
    /// <summary>
    /// The fixed values that tracked metrics take.
    /// </summary>
    public static class TrackableMetricValue
    {
        public enum LendingHubAction
        {
            TaxTableOnlineAccessLaunchedWithoutPayroll
        }
    }
}
