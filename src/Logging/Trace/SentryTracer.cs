using Sentry;

namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    /// <summary>
    /// Sentry-backed tracer used when Sentry is enabled and configured. Starts
    /// real transactions that are reported to Sentry (performance / APM product).
    /// </summary>
    internal sealed class SentryTracer : ITracer
    {
        public ITraceTransaction StartTransaction(string name, string operation)
        {
            // Every call starts a new Sentry transaction, and the caller must call Finish on the
            // returned wrapper.
            return new SentryTraceTransaction(SentrySdk.StartTransaction(name, operation));
        }
    }
}
