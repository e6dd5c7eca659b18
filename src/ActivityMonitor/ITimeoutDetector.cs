/*
 * Contract answering whether the idle timeout has now been reached.
 */
namespace VALNEVIK.Huxley.Application.ActivityMonitor
{
    public interface ITimeoutDetector
    {
        bool IsTimedOut();
    }
}
