namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    /// <summary>
    /// Allocation-free transaction returned when Sentry performance collection is disabled.
    /// </summary>
    internal sealed class NoOpTraceTransaction : ITraceTransaction
    {
        /// <summary>
        /// A single shared instance, so a disabled transaction costs no allocation.
        /// </summary>
        public static readonly NoOpTraceTransaction Instance = new NoOpTraceTransaction();

        private NoOpTraceTransaction()
        {
        }

        public void Finish()
        {
        }
    }
}
