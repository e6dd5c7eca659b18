using System.Collections.Generic;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry.TrackableMetrics
{
    /// <summary>
    /// One telemetry event: its name and value, with the metrics included alongside.
    /// </summary>
    public class TrackableData
    {
        public TrackableData(string name, string value, IDictionary<string, string> metrics)
        {
            Name = name;
            Value = value;
            Metrics = metrics;
        }

        public string Name { get; }
        public string Value { get; }
        public IDictionary<string, string> Metrics { get; }
    }
}
