using System;
using System.IO;
using Microsoft.Win32;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Finds other installed versions of the client from the installers' registry keys.
    /// </summary>
    public class VersionDetection
    {
        /// <summary>
        /// The installers keep each version's folder as the default value of its key.
        /// </summary>
        /// <returns>The program of the installed version, or null when it is not installed.</returns>
        public string FindHuxleyClientInstallLocationByVersion(Version version, int complianceRegion)
        {
            var majorMinor = version.ToString(2);
            foreach (var (root, keyName) in new[] { (Registry.CurrentUser, @"Software\VALNEVIK\AccountRight Client\" + majorMinor), (Registry.LocalMachine, @"Software\VALNEVIK\AccountRight\" + majorMinor) })
            {
                using (var key = root.OpenSubKey(keyName))
                {
                    if (key?.GetValue(null) is string location && File.Exists(Path.Combine(location, "Huxley.Application.exe")))
                    {
                        return Path.Combine(location, "Huxley.Application.exe");
                    }
                }
            }

            return null;
        }
    }
}
