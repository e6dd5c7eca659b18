using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;

namespace VALNEVIK.Huxley.Utilities.Context
{
    /// <summary>
    /// Reads the application's appSettings, and those of another version's exe configuration.
    /// A setting that is missing, blank or not of the asked type gives the default.
    /// </summary>
    public class ConfigurationHelper
    {
        public static ConfigurationHelper Instance { get; } = new ConfigurationHelper();

        public T GetAppSetting<T>(string key, T defaultValue)
        {
            return GetAppSettingStatic(key, defaultValue);
        }

        public static T GetAppSettingStatic<T>(string key, T defaultValue)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue;
            }

            try
            {
                return (T)Convert.ChangeType(typeof(T) == typeof(string) ? value : value.Trim(), typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns null when the exe or its configuration file is missing, or the key is not set.
        /// </summary>
        public static string GetAppSettingValueFromSpecifiedExeConfiguration(string exePath, string key)
        {
            if (!System.IO.File.Exists(exePath))
            {
                return null;
            }

            var configuration = ConfigurationManager.OpenExeConfiguration(exePath);
            return configuration.AppSettings.Settings[key]?.Value;
        }

        public static void SetAppSettingsToSpecifiedExeConfiguration(string exePath, IEnumerable<KeyValuePair<string, string>> settings)
        {
            var configuration = ConfigurationManager.OpenExeConfiguration(exePath);
            foreach (var setting in settings)
            {
                configuration.AppSettings.Settings.Remove(setting.Key);
                configuration.AppSettings.Settings.Add(setting.Key, setting.Value);
            }

            configuration.Save(ConfigurationSaveMode.Modified);
        }
    }
}
