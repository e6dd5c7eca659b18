using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;

namespace VALNEVIK.Huxley.UI.Model.Facades.Common
{
    /// <summary>
    /// Chooses the service factory manager for a connection to a company file.
    /// </summary>
    public interface IServiceFactoryManagerProvider
    {
        IServiceFactoryManager GetServiceFactoryManager(IConnection connection);
    }
}
