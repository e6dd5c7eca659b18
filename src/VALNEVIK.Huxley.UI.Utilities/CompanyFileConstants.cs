using System;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// The forms a company file reference takes. An online (cloud) file is "CLOUD:&lt;file id&gt;";
    /// a file opened through a library server is "&lt;server&gt;*&lt;file&gt;", the star standing
    /// for the server's default library (the command line's "/Default/" is turned into it); any
    /// other reference is a path to a file opened directly (local access mode), also one that
    /// passes through a folder named Default.
    /// </summary>
    public static class CompanyFileConstants
    {
        private const string CloudPrefix = "CLOUD:";

        public static bool IsCloudFile(string companyFileUri)
        {
            return GetOnlineCompanyFileId(companyFileUri).HasValue;
        }

        /// <summary>
        /// The file id of an online company file reference, or null when the reference is not one.
        /// </summary>
        public static Guid? GetOnlineCompanyFileId(string companyFileUri)
        {
            if (companyFileUri == null || !companyFileUri.StartsWith(CloudPrefix, StringComparison.Ordinal))
            {
                return null;
            }

            return Guid.TryParse(companyFileUri.Substring(CloudPrefix.Length), out var id) ? id : (Guid?)null;
        }

        public static string GetOnlineCompanyFileName(Guid companyFileId)
        {
            return CloudPrefix + companyFileId;
        }

        public static bool IsNetworkModeFile(string companyFileUri)
        {
            return !string.IsNullOrEmpty(companyFileUri) && !IsCloudFile(companyFileUri)
                && companyFileUri.Contains("*");
        }

        public static bool IsLocalAccessModeFile(string companyFileUri)
        {
            return !string.IsNullOrEmpty(companyFileUri) && !IsCloudFile(companyFileUri) && !IsNetworkModeFile(companyFileUri);
        }
    }
}
