namespace VALNEVIK.Huxley.Application.Logging
{
    /// <summary>
    /// The log_type values that turn a log entry into a Sentry event.
    /// </summary>
    public enum CrashLogType
    {
        GeneralCrashLog,
        AutoUpdateCrashLog
    }
}
