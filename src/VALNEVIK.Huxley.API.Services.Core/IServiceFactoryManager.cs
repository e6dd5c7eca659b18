namespace VALNEVIK.Huxley.API.Services.Core
{
    /// <summary>
    /// Makes the services that a connection to a company file is served by.
    /// </summary>
    public interface IServiceFactoryManager
    {
    }
}
