/*
 * Reports the network library as set up when the cached server list exists and holds at least one
 * server; a null cache yields false.
 */
using VALNEVIK.HubbleAutoUpdate;
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class NetworkLibraryInfoProvider : INetworkLibraryInfoProvider
    {
        public bool IsNetworkSetUp()
        {
            return LibraryServerListHelper.GetServersFromCache()?.Count > 0;
        }
    }
}
