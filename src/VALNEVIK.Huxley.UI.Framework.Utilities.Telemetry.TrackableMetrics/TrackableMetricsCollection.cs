/*
 * Include collects metric values by name, a repeated name replacing the earlier value, and Build
 * wraps a snapshot of them with an event name and value.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry.TrackableMetrics
{
    /// <summary>
    /// Gathers metrics, then builds them into an event for ITelemetryTracker.Send.
    /// </summary>
    public class TrackableMetricsCollection
    {
        private readonly Dictionary<string, string> _metrics = new Dictionary<string, string>();

        public void Include(string name, string value)
        {
            _metrics[name] = value;
        }

        public TrackableData Build(string name, string value)
        {
            // A copy is taken, so later Include calls leave events already built unchanged.
            return new TrackableData(name, value, new Dictionary<string, string>(_metrics));
        }
    }
}
