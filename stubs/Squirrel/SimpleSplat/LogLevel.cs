// Stand-in for Squirrel's SimpleSplat logging levels.
namespace Squirrel.SimpleSplat
{
    public enum LogLevel
    {
        Debug = 1,
        Info,
        Warn,
        Error,
        Fatal
    }
}
