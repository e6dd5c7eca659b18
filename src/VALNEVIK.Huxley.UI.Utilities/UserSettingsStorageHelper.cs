using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Remembers the user last logged in to each company file, in the user settings file
    /// LastLoggedUsers.json.
    /// </summary>
    public static class UserSettingsStorageHelper
    {
        private const string FileName = "LastLoggedUsers.json";

        /// <returns>The user name, or null when none is remembered.</returns>
        public static string GetLastLoggedUser(string companyFileKey)
        {
            return UserSettingsStoragePropertiesList.ReadValue<string>(FileName, companyFileKey);
        }

        public static void SetLastLoggedUser(string companyFileKey, string user)
        {
            UserSettingsStoragePropertiesList.WriteValue(FileName, companyFileKey, user);
        }
    }
}
