/*
 * A unit of traced work that stays open until Finish is called.
 */
namespace VALNEVIK.Huxley.Application.Logging.Trace
{
    public interface ITraceTransaction
    {
        void Finish();
    }
}
