using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// A list of items kept as JSON in a file of the user's roaming application folder.
    /// </summary>
    public class UserSettingsStorageBase<T>
    {
        public UserSettingsStorageBase(string fileName, bool loadFromDisk)
        {
            SettingsFileAbsolutePath = Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Roaming, AppContextType.CurrentUser), fileName);
            Items = loadFromDisk && File.Exists(SettingsFileAbsolutePath)
                ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(SettingsFileAbsolutePath)) ?? new List<T>()
                : new List<T>();
        }

        public string SettingsFileAbsolutePath { get; }

        public List<T> Items { get; }

        public void SaveToDisk()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFileAbsolutePath));
            File.WriteAllText(SettingsFileAbsolutePath, JsonConvert.SerializeObject(Items, Formatting.Indented));
        }
    }
}
