using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Remembers the user last logged in to each company file, in LastLoggedUsers.json in the
    /// user's local data folder.
    /// </summary>
    public static class UserSettingsStorageHelper
    {
        private static readonly object SyncRoot = new object();

        private static string StorePath => Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global), "LastLoggedUsers.json");

        /// <returns>The user name, or null when none is remembered.</returns>
        public static string GetLastLoggedUser(string companyFileKey)
        {
            lock (SyncRoot)
            {
                return Read().TryGetValue(companyFileKey, out var user) ? user : null;
            }
        }

        public static void SetLastLoggedUser(string companyFileKey, string user)
        {
            lock (SyncRoot)
            {
                var users = Read();
                users[companyFileKey] = user;
                Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
                File.WriteAllText(StorePath, JsonConvert.SerializeObject(users, Formatting.Indented));
            }
        }

        private static Dictionary<string, string> Read()
        {
            try
            {
                return File.Exists(StorePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(StorePath)) ?? new Dictionary<string, string>() : new Dictionary<string, string>();
            }
            catch (JsonException)
            {
                return new Dictionary<string, string>();
            }
        }
    }
}
