using VALNEVIK.Huxley.API.Services.Core;

namespace VALNEVIK.Huxley.Service.Factory
{
    /// <summary>
    /// Serves company files through a company file server.
    /// </summary>
    public class ClientServiceFactoryManager : IServiceFactoryManager
    {
        public static IServiceFactoryManager Instance { get; } = new ClientServiceFactoryManager();
    }
}
