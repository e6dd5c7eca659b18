using System.Collections.Generic;
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.HubbleAutoUpdate
{
    /// <summary>
    /// The network library servers that the client last found, as cached in the user settings.
    /// </summary>
    public static class LibraryServerListHelper
    {
        private const string ServerListCacheFileName = "LibraryServerList.cache";

        /// <summary>
        /// Empty when no server has been cached.
        /// </summary>
        public static List<string> GetServersFromCache()
        {
            return new UserSettingsStorageBase<string>(ServerListCacheFileName, true).Items;
        }
    }
}
