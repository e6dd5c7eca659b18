/*
 * Reads the installers' registry keys: single values from the key of one major.minor version, and
 * sets of versions taken from the subkey names under each installer's root. Each call opens and
 * disposes its own key, so nothing is cached between calls. A missing key gives the default value
 * or no versions rather than an exception. Per-user keys come from the current user's hive and
 * full-installer keys from the machine's hive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.Utilities.WinRegistry
{
    /// <summary>
    /// Reads the installers' keys: the per-user client installer's under
    /// HKCU\Software\VALNEVIK\AccountRight Client\major.minor, the full installer's under
    /// HKLM\Software\VALNEVIK\AccountRight\major.minor.
    /// </summary>
    public class WinRegistryHelper : IWinRegistryHelper
    {
        private const string ClientInstallerKey = @"Software\VALNEVIK\AccountRight Client";
        private const string FullInstallerKey = @"Software\VALNEVIK\AccountRight";

        public string GetClientInstallerClientValue(string name, string defaultValue, string majorMinorVersion)
        {
            return GetValue(Registry.CurrentUser, ClientInstallerKey + "\\" + majorMinorVersion, name, defaultValue);
        }

        public string GetFullInstallerClientValue(string name, string defaultValue, string majorMinorVersion)
        {
            return GetValue(Registry.LocalMachine, FullInstallerKey + "\\" + majorMinorVersion, name, defaultValue);
        }

        /// <summary>The versions the client installer installed, up to the application's.</summary>
        public HashSet<Version> GetClientInstallerClientVersions(Version applicationVersion)
        {
            // Version comparison decides the filter: a key named 2026.1 parses with undefined
            // build and revision, which compare lower, so against an application version of
            // 2026.1.5.0 it counts as less and is kept.
            return new HashSet<Version>(GetVersions(Registry.CurrentUser, ClientInstallerKey).Where(v => v <= applicationVersion));
        }

        /// <summary>The versions the full installer installed, up to the application's.</summary>
        public HashSet<Version> GetFullInstallerClientVersions(Version applicationVersion)
        {
            return new HashSet<Version>(GetVersions(Registry.LocalMachine, FullInstallerKey).Where(v => v <= applicationVersion));
        }

        /// <summary>The installed versions older than this one.</summary>
        public HashSet<Version> GetEarlierInstalledClientVersions()
        {
            // The assembly's own version stands for the running client.
            var version = GetType().Assembly.GetName().Version;
            // Build and revision are dropped, so the key 2026.1 equals the current version instead
            // of counting as earlier than a 2026.1.3.0 build of itself.
            var current = new Version(version.Major, version.Minor);
            // Both hives are searched, and the set keeps one entry for a version that both
            // installers list.
            return new HashSet<Version>(GetVersions(Registry.CurrentUser, ClientInstallerKey).Concat(GetVersions(Registry.LocalMachine, FullInstallerKey)).Where(v => v < current));
        }

        private static string GetValue(RegistryKey root, string keyName, string name, string defaultValue)
        {
            using (var key = root.OpenSubKey(keyName))
            {
                // A value that is not a string, such as a number, also falls back to the default,
                // and a null name reads the key's default value.
                return key?.GetValue(name) as string ?? defaultValue;
            }
        }

        private static IEnumerable<Version> GetVersions(RegistryKey root, string keyName)
        {
            using (var key = root.OpenSubKey(keyName))
            {
                // Subkey names that Version.TryParse rejects, such as a one-part name like 12, are
                // dropped, and the list is built before the key is disposed.
                return (key?.GetSubKeyNames() ?? new string[0])
                    .Select(subKey => Version.TryParse(subKey, out var version) ? version : null)
                    .Where(version => version != null)
                    .ToList();
            }
        }
    }
}
