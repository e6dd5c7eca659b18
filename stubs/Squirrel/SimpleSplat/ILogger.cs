// Stand-in for Squirrel's SimpleSplat logger: the sink that the update stand-in writes its steps to.
namespace Squirrel.SimpleSplat
{
    public interface ILogger
    {
        LogLevel Level { get; set; }

        void Write(string message, LogLevel logLevel);
    }
}
