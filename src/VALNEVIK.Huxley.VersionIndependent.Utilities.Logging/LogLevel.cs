/*
 * Severity levels, lowest first, which Logger maps one to one onto NLog's levels.
 */
namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}
