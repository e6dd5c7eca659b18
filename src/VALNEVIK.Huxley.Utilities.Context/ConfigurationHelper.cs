using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace VALNEVIK.Huxley.Utilities.Context
{
    /// <summary>
    /// Reads the application's appSettings, and reads and sets those of another version's exe
    /// configuration.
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

        /// <summary>
        /// Sets each setting in the exe's configuration file (made when missing) and leaves the
        /// rest of the file as it was: Configuration.Save writes the whole file anew on Mono, and
        /// drops what it does not know, such as the dllmap entries and the comments.
        /// </summary>
        public static void SetAppSettingsToSpecifiedExeConfiguration(string exePath, IEnumerable<KeyValuePair<string, string>> settings)
        {
            var configPath = exePath + ".config";
            var document = new XmlDocument { PreserveWhitespace = true };
            if (File.Exists(configPath))
            {
                document.Load(configPath);
            }
            else
            {
                document.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n</configuration>\n");
            }

            var appSettings = document.DocumentElement["appSettings"]
                              ?? (XmlElement)document.DocumentElement.AppendChild(document.CreateElement("appSettings"));
            foreach (var setting in settings)
            {
                var adds = appSettings.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "add").ToList();
                var add = adds.FirstOrDefault(e => e.GetAttribute("key") == setting.Key);
                if (add == null)
                {
                    // A new setting goes on a line of its own after the last one.
                    add = document.CreateElement("add");
                    add.SetAttribute("key", setting.Key);
                    var last = adds.LastOrDefault();
                    if (last?.PreviousSibling is XmlWhitespace indent)
                    {
                        appSettings.InsertAfter(add, last);
                        appSettings.InsertAfter(document.CreateWhitespace(indent.Value), last);
                    }
                    else
                    {
                        appSettings.AppendChild(add);
                    }
                }

                add.SetAttribute("value", setting.Value);
            }

            using (var writer = new StreamWriter(configPath, false, new UTF8Encoding(false)))
            {
                document.Save(writer);
            }
        }
    }
}
