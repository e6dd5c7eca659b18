/*
 * Finds the browser the current user has chosen for http links by reading the ProgId value under
 * the UserChoice registry key. GetDefaultWebBrowser reads that value, and FromProgId maps it to a
 * BrowserApplication by checking known names in a fixed order.
 */
using System;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Reads the default web browser from the user's choice for http links in the registry.
    /// </summary>
    public class BrowserUtility : IBrowserUtility
    {
        private const string UserChoiceKey = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";

        public WebBrowserInfo GetDefaultWebBrowser()
        {
            string progId;
            // OpenSubKey returns null when the key is absent, and a missing or non-string value
            // becomes empty; FromProgId maps both cases to Unknown.
            using (var key = Registry.CurrentUser.OpenSubKey(UserChoiceKey))
            {
                progId = key?.GetValue("ProgId") as string ?? string.Empty;
            }

            return new WebBrowserInfo { BrowserApplication = FromProgId(progId) };
        }

        private static BrowserApplication FromProgId(string progId)
        {
            // Checks run in order and the first match wins, so a ProgId containing both Chrome and
            // Edge is reported as Chrome.
            if (progId.IndexOf("Chrome", StringComparison.OrdinalIgnoreCase) >= 0) return BrowserApplication.Chrome;
            if (progId.IndexOf("Edge", StringComparison.OrdinalIgnoreCase) >= 0 || progId.StartsWith("MSEdge", StringComparison.OrdinalIgnoreCase)) return BrowserApplication.Edge;
            if (progId.IndexOf("Firefox", StringComparison.OrdinalIgnoreCase) >= 0) return BrowserApplication.Firefox;
            // Internet Explorer matches only on the IE. prefix, not on text anywhere in the
            // ProgId.
            if (progId.StartsWith("IE.", StringComparison.OrdinalIgnoreCase)) return BrowserApplication.InternetExplorer;
            if (progId.IndexOf("Opera", StringComparison.OrdinalIgnoreCase) >= 0) return BrowserApplication.Opera;
            if (progId.IndexOf("Safari", StringComparison.OrdinalIgnoreCase) >= 0) return BrowserApplication.Safari;
            return BrowserApplication.Unknown;
        }
    }
}
