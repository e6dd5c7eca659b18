/*
 * Raises Inactivity after the user has been idle too long. A Windows Forms timer ticks at the
 * configured interval, and on each tick the timeout detector is asked whether the idle threshold
 * has passed. Start resets the activity tracker before the timer starts, and Stop or Dispose halts
 * the timer.
 */
using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.Application.Configuration;

namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public class ActivityMonitor : IActivityMonitor, IDisposable
    {
        private bool _disposed;
        private readonly Timer _timer;
        private readonly ITimeoutDetector _timeoutDetector;
        private readonly IActivityTracker _activityTracker;
        private readonly IActivityMonitorConfiguration _configuration;

        public event EventHandler Inactivity;

        public ActivityMonitor(IActivityMonitorConfiguration configuration,
            ITimeoutDetector timeoutDetector,
            IActivityTracker activityTracker)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _activityTracker = activityTracker ?? throw new ArgumentNullException(nameof(activityTracker));
            _timeoutDetector = timeoutDetector ?? throw new ArgumentNullException(nameof(timeoutDetector));
            // Windows Forms Timer counts the interval in milliseconds and raises Tick on the
            // thread running the message loop, so Inactivity handlers run there too.
            _timer = new Timer { Interval = configuration.TimerInterval };
            _timer.Tick += CheckForInactivity;
        }

        public void Start()
        {
            // Resetting first keeps idle time from before Start from counting, so the first tick
            // cannot fire on a stale timestamp.
            _activityTracker.Reset();
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Stop();
                    _timer.Tick -= CheckForInactivity;
                    _timer.Dispose();
                }

                _disposed = true;
            }
        }

        protected virtual void CheckForInactivity(object sender, EventArgs e)
        {
            // Neither the timer nor the tracker is reset here, so while the user stays idle the
            // event is raised again on every tick.
            if (_timeoutDetector.IsTimedOut())
            {
                OnInactivity(EventArgs.Empty);
            }
        }

        protected virtual void OnInactivity(EventArgs eventArgs)
        {
            Inactivity?.Invoke(this, eventArgs);
        }
    }
}
