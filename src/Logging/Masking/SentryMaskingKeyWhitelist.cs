using System;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Application.Logging.Masking
{
    /// <summary>
    /// Keys whose values are not treated as credentials by the key=value masking even
    /// though their names contain a denylisted stem; their values still get the
    /// value-shape masking.
    /// </summary>
    internal static class SentryMaskingKeyWhitelist
    {
        public static bool IsMatch(string key)
        {
            // Only exact key names match, ignoring case; no normalisation is applied, unlike the
            // denylist.
            return !string.IsNullOrEmpty(key) && Keys.Contains(key);
        }

        private static readonly HashSet<string> Keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AccessTokenExpiryUtc",
            "IsAuthenticated",
            "OAuthCallbackReceiver",
            "LoginSessionId",
            "login_session_id",
            "LoginSession",
            "GetTokenMemoryTrace",
            "HasRefreshToken",
            "authentication_cancelled",
            "RevokeWebSession",
        };
    }
}
