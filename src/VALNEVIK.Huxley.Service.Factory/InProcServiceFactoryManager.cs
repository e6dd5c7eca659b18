using VALNEVIK.Huxley.API.Services.Core;

namespace VALNEVIK.Huxley.Service.Factory
{
    /// <summary>
    /// Serves company files from this process.
    /// </summary>
    public class InProcServiceFactoryManager : IServiceFactoryManager
    {
        public static IServiceFactoryManager Instance { get; } = new InProcServiceFactoryManager();
    }
}
