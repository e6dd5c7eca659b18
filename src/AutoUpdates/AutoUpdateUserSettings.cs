/*
 * Keeps three separate persisted error counters, for applying, downloading and checking for
 * updates, in one user settings file. Each counter is a private property that reads or writes the
 * stored value directly. The public methods increment or zero a counter under one static lock, so
 * its read and write happen as a single step within this process.
 */
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class AutoUpdateUserSettings : IAutoUpdateUserSettings
    {
        private const string AutoUpdateSettingFileName = "AutoUpdate.settings";

        public AutoUpdateUserSettings()
        { }

        /// <summary>
        /// No value is cached; every get and set goes through the settings storage.
        /// </summary>
        private int AutoUpdateApplyErrorCount
        {
            get { return UserSettingsStoragePropertiesList.ReadValue<int>(AutoUpdateSettingFileName, "AutoUpdateApplyErrorCount"); }
            set { UserSettingsStoragePropertiesList.WriteValue(AutoUpdateSettingFileName, "AutoUpdateApplyErrorCount", value); }
        }

        private int AutoUpdateDownloadErrorCount
        {
            get { return UserSettingsStoragePropertiesList.ReadValue<int>(AutoUpdateSettingFileName, "AutoUpdateDownloadErrorCount"); }
            set { UserSettingsStoragePropertiesList.WriteValue(AutoUpdateSettingFileName, "AutoUpdateDownloadErrorCount", value); }
        }

        private int AutoUpdateCheckUpdateErrorCount
        {
            get { return UserSettingsStoragePropertiesList.ReadValue<int>(AutoUpdateSettingFileName, "AutoUpdateCheckUpdateErrorCount"); }
            set { UserSettingsStoragePropertiesList.WriteValue(AutoUpdateSettingFileName, "AutoUpdateCheckUpdateErrorCount", value); }
        }

        /// <summary>
        /// Returns the new value: a stored 2 is written back as 3, and 3 is returned. Despite its
        /// general name, this method only touches the apply counter.
        /// </summary>
        public int IncrementErrorCount()
        {
            int errorCount;
            lock (_lockObject)
            {
                AutoUpdateApplyErrorCount = errorCount = AutoUpdateApplyErrorCount + 1;
            }

            return errorCount;
        }

        public void ResetErrorCount()
        {
            lock (_lockObject)
            {
                AutoUpdateApplyErrorCount = 0;
            }
        }

        public int IncrementDownloadErrorCount()
        {
            int errorCount;
            lock (_lockObject)
            {
                AutoUpdateDownloadErrorCount = errorCount = AutoUpdateDownloadErrorCount + 1;
            }

            return errorCount;
        }

        public void ResetDownloadErrorCount()
        {
            lock (_lockObject)
            {
                AutoUpdateDownloadErrorCount = 0;
            }
        }

        public int IncrementCheckUpdateErrorCount()
        {
            int errorCount;
            lock (_lockObject)
            {
                AutoUpdateCheckUpdateErrorCount = errorCount = AutoUpdateCheckUpdateErrorCount + 1;
            }
            return errorCount;
        }

        public void ResetCheckUpdateErrorCount()
        {
            lock (_lockObject)
            {
                AutoUpdateCheckUpdateErrorCount = 0;
            }
        }

        /// <summary>
        /// Static and shared by all instances and all three counters, so updating one counter also
        /// waits on updates to the others.
        /// </summary>
        private static object _lockObject = new object();
    }
}
