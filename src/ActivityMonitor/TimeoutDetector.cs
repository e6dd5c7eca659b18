/*
 * Decides the idle timeout by subtracting the tracker's last activity time from the provider's
 * current time and comparing the seconds with the configured threshold.
 */
using System;
using VALNEVIK.Huxley.Application.Configuration;
using VALNEVIK.Huxley.UI.Controllers.Helpers;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public class TimeoutDetector : ITimeoutDetector
    {
        private IActivityTracker _tracker;
        private IActivityMonitorConfiguration _configuration;
        private IDateTimeProvider _dateTimeProvider;

        public TimeoutDetector(IActivityMonitorConfiguration configuration, IActivityTracker tracker, IDateTimeProvider dateTimeProvider)
        {
            _tracker = tracker ?? throw new ArgumentNullException(nameof(tracker));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _dateTimeProvider = dateTimeProvider ?? throw new ArgumentNullException(nameof(dateTimeProvider));
        }

        public bool IsTimedOut()
        {
            // The >= makes the threshold itself count: with a threshold of 300 and last activity
            // exactly 300 seconds ago, 300 >= 300 returns true.
            return (_dateTimeProvider.GetCurrentDateTime() - _tracker.LastActivityTime).TotalSeconds >=
                   _configuration.TimeOutThresholdInSeconds;
        }
    }
}
