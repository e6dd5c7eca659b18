namespace VALNEVIK.Huxley.Application.Configuration
{
    public interface IActivityMonitorConfiguration
    {
        /// <summary>
        /// Milliseconds between two inactivity checks.
        /// </summary>
        int TimerInterval { get; }

        int TimeOutThresholdInSeconds { get; }
    }
}
