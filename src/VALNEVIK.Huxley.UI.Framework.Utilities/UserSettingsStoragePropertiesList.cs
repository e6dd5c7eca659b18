using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// Named values kept in a user settings file, one list of name/value pairs a file.
    /// </summary>
    public static class UserSettingsStoragePropertiesList
    {
        /// <summary>
        /// The default of T when the value has not been written.
        /// </summary>
        public static T ReadValue<T>(string fileName, string key)
        {
            var property = new UserSettingsStorageBase<KeyValuePair<string, string>>(fileName, true).Items.FirstOrDefault(p => p.Key == key);
            return property.Value == null ? default(T) : (T)Convert.ChangeType(property.Value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static void WriteValue<T>(string fileName, string key, T value)
        {
            var storage = new UserSettingsStorageBase<KeyValuePair<string, string>>(fileName, true);
            storage.Items.RemoveAll(p => p.Key == key);
            storage.Items.Add(new KeyValuePair<string, string>(key, Convert.ToString(value, CultureInfo.InvariantCulture)));
            storage.SaveToDisk();
        }
    }
}
