using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    /// <summary>
    /// Resolves the active <see cref="ITracer"/> instance based on the presence of Sentry.
    /// When Sentry is present (local <see cref="IsSentryEnabled"/> switch on and a DSN
    /// configured) calling sites trace through the Sentry performance (APM) product;
    /// otherwise a zero-overhead no-op tracer is returned so instrumentation costs nothing.
    /// </summary>
    internal static class TracerProvider
    {
        private const string IsSentryEnabledSettingKey = "IsSentryEnabled";
        private const string SentryDsnKey = "SentryDsn";

        private static readonly ITracer SentryTracer = new SentryTracer();
        private static readonly ITracer NoOpTracer = new NoOpTracer();

        /// <summary>
        /// Gets the tracer to use for the current environment. Always non-null.
        /// </summary>
        public static ITracer Current => IsSentryEnabled() ? SentryTracer : NoOpTracer;

        /// <summary>
        /// The settings are read on every access to Current, so the tracer choice follows the
        /// current settings rather than whether Initialize actually succeeded.
        /// </summary>
        private static bool IsSentryEnabled()
        {
            // Must match the gate in SentryIntegration.Initialize(): Sentry can only be active
            // when the local IsSentryEnabled switch is on AND a DSN has been supplied.
            if (!ConfigurationHelper.GetAppSettingStatic<bool>(IsSentryEnabledSettingKey, false))
            {
                return false;
            }

            string dsn = ConfigurationHelper.GetAppSettingStatic<string>(SentryDsnKey, string.Empty);
            // A whitespace-only DSN counts as absent, the same as in SentryIntegration.
            return !string.IsNullOrWhiteSpace(dsn);
        }
    }
}
