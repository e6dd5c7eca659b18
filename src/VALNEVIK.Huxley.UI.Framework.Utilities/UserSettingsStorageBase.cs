/*
 * Loads and saves a JSON list of items in a per-user roaming file, reading it on the first access
 * to Items. The file's last-write time is remembered at each load and save. With reloading on,
 * every read of Items compares that time with the file's current one. If the file has changed it
 * is read again; if it has been deleted, Items becomes an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// A list of items kept as JSON in a file of the user's roaming application folder. With
    /// reloadWhenChanged, Items follows the file when another instance saves or deletes it.
    /// </summary>
    public class UserSettingsStorageBase<T>
    {
        private readonly bool _reloadWhenChanged;
        private List<T> _items;
        private DateTime? _loadedFileTime;

        public UserSettingsStorageBase(string fileName, bool reloadWhenChanged)
        {
            SettingsFileAbsolutePath = Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Roaming, AppContextType.CurrentUser), fileName);
            _reloadWhenChanged = reloadWhenChanged;
        }

        public string SettingsFileAbsolutePath { get; }

        public List<T> Items
        {
            get
            {
                // A missing file gives a null time, so a file deleted since loading no longer
                // matches the stored time and produces an empty list. A file that holds JSON null
                // also becomes an empty list.
                if (_items == null || (_reloadWhenChanged && GetFileTime() != _loadedFileTime))
                {
                    _loadedFileTime = GetFileTime();
                    _items = _loadedFileTime.HasValue
                        ? JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(SettingsFileAbsolutePath)) ?? new List<T>()
                        : new List<T>();
                }

                return _items;
            }
        }

        public void SaveToDisk()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFileAbsolutePath));
            File.WriteAllText(SettingsFileAbsolutePath, JsonConvert.SerializeObject(Items, Formatting.Indented));
            _loadedFileTime = GetFileTime();
        }

        private DateTime? GetFileTime()
        {
            return File.Exists(SettingsFileAbsolutePath) ? File.GetLastWriteTimeUtc(SettingsFileAbsolutePath) : (DateTime?)null;
        }
    }
}
