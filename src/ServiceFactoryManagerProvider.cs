/*
 * Picks the service factory manager for a connection: the in-process singleton for in-proc
 * connections, otherwise the client singleton.
 */
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Core;
using VALNEVIK.Huxley.Service.Factory;
using VALNEVIK.Huxley.UI.Model.Facades.Common;

namespace VALNEVIK.Huxley.Application
{
	public class ServiceFactoryManagerProvider : IServiceFactoryManagerProvider
	{
		public IServiceFactoryManager GetServiceFactoryManager(IConnection connection)
		{
			if (connection.IsForInProcMode)
			{
				return InProcServiceFactoryManager.Instance;
			}
			return ClientServiceFactoryManager.Instance;
		}
	}
}
