namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    /// <summary>
    /// Zero-overhead tracer returned when Sentry is disabled. Every transaction
    /// returned by <see cref="StartTransaction"/> is a singleton no-op, so calling
    /// sites can be instrumented permanently without paying any performance cost
    /// in environments where Sentry tracing is off.
    /// </summary>
    internal sealed class NoOpTracer : ITracer
    {
        /// <summary>
        /// Both arguments are ignored; the same singleton is always returned.
        /// </summary>
        public ITraceTransaction StartTransaction(string name, string operation)
        {
            return NoOpTraceTransaction.Instance;
        }
    }
}
