using Sentry;

namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    /// <summary>
    /// Wraps a <see cref="Sentry.ITransactionTracer"/> so callers can finish the
    /// transaction via the lightweight <see cref="ITraceTransaction"/> contract.
    /// </summary>
    internal sealed class SentryTraceTransaction : ITraceTransaction
    {
        private ITransactionTracer _transaction;

        public SentryTraceTransaction(ITransactionTracer transaction)
        {
            _transaction = transaction;
        }

        public void Finish()
        {
            // A second Finish call does nothing, because the reference is cleared after the first
            // one.
            if (_transaction == null)
            {
                return;
            }

            _transaction.Finish();
            _transaction = null;
        }
    }
}
