namespace VALNEVIK.Huxley.API.Core
{
    /// <summary>
    /// A connection to a company file.
    /// </summary>
    public interface IConnection
    {
        /// <summary>True when the file's services run in this process.</summary>
        bool IsForInProcMode { get; }
    }
}
