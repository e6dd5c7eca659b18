using Microsoft.Win32;

namespace VALNEVIK.Huxley.Utilities.FlexNet
{
    /// <summary>
    /// The update messages of the older, installer-based updates. Whether they are shown is kept
    /// under HKCU\Software\VALNEVIK\AccountRight Client; no update agent is installed beside
    /// this client, so registering for updates fails.
    /// </summary>
    public static class FlexNetUtility
    {
        private const string KeyName = @"Software\VALNEVIK\AccountRight Client";
        private const string ValueName = "UpdateNotification";

        public static bool IsUpdateNotificationEnabled()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return (key?.GetValue(ValueName) as int? ?? 1) != 0;
            }
        }

        /// <returns>False when the setting could not be changed.</returns>
        public static bool ToggleUpdateNotification()
        {
            try
            {
                var enabled = IsUpdateNotificationEnabled();
                using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
                {
                    key.SetValue(ValueName, enabled ? 0 : 1, RegistryValueKind.DWord);
                }

                return true;
            }
            catch (System.Exception ex) when (ex is System.UnauthorizedAccessException || ex is System.IO.IOException || ex is System.Security.SecurityException)
            {
                return false;
            }
        }

        public static bool RegisterForUpdates()
        {
            return false;
        }
    }
}
