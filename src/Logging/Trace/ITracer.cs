/*
 * Opens a trace transaction for a given name and operation.
 */
namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    public interface ITracer
    {
        ITraceTransaction StartTransaction(string name, string operation);
    }
}
