namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    /// <summary>
    /// The logger that the application and its updater share; every member is declared on the
    /// application's logging surface.
    /// </summary>
    public interface ILogger : VALNEVIK.Huxley.Utilities.Logging.ILogger
    {
    }
}
