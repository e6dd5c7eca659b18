using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    /// <summary>
    /// Hands out loggers that write through NLog, named after the class or source that asks.
    /// </summary>
    public static class LogManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetCurrentClassLogger()
        {
            return GetLogger(CallerClassName(2));
        }

        public static ILogger GetLogger(string name)
        {
            return new Logger(NLog.LogManager.GetLogger(name));
        }

        internal static string CallerClassName(int skipFrames)
        {
            var type = new StackFrame(skipFrames, false).GetMethod()?.DeclaringType;
            return type?.FullName ?? "Huxley";
        }
    }
}
