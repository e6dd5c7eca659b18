/*
 * Sets up and removes a Windows shutdown warning message, and reports its status.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IWindowsShutdownHandler
    {
        bool ShutdownWarningInitiatedStatus { get; }
        void SetShutdownWarningMessage();
        void DestroyShutdownWarningMessage();
    }
}
