namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IProtocolHandlerRegistry
    {
        void RegisterProtocolHandler(string executablePath);
        void UnregisterProtocolHandler();

        /// <summary>
        /// Null when the handler is not registered.
        /// </summary>
        string GetRegisteredExecutablePath();
    }
}
