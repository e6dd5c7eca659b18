/*
 * Passes logger requests through to the version-independent LogManager, so both hand out loggers
 * over the same NLog loggers.
 */
using System.Runtime.CompilerServices;

namespace VALNEVIK.Huxley.Utilities.Logging
{
    /// <summary>
    /// Hands out the same NLog-backed loggers as the version-independent LogManager.
    /// </summary>
    public static class LogManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VersionIndependent.Utilities.Logging.ILogger GetCurrentClassLogger()
        {
            // Frame 0 is CallerClassName and frame 1 this method, which NoInlining keeps on the
            // stack, so frame 2 is the class asking for a logger.
            return VersionIndependent.Utilities.Logging.LogManager.GetLogger(VersionIndependent.Utilities.Logging.LogManager.CallerClassName(2));
        }

        public static VersionIndependent.Utilities.Logging.ILogger GetLogger(string name)
        {
            return VersionIndependent.Utilities.Logging.LogManager.GetLogger(name);
        }
    }
}
