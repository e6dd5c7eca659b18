using System;
using System.IO;
using VALNEVIK.Huxley.Utilities.WinRegistry;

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
            var installers = new WinRegistryHelper();
            foreach (var location in new[] { installers.GetClientInstallerClientValue(null, null, majorMinor), installers.GetFullInstallerClientValue(null, null, majorMinor) })
            {
                if (location != null && File.Exists(Path.Combine(location, "Huxley.Application.exe")))
                {
                    return Path.Combine(location, "Huxley.Application.exe");
                }
            }

            return null;
        }
    }
}
