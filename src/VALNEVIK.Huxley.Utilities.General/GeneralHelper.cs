/*
 * Builds an OSInfo from Environment.OSVersion: IsWin7OrLower holds only on the Win32NT platform
 * below version 6.2, and other platforms give false.
 */
using System;

namespace VALNEVIK.Huxley.Utilities.General
{
    public static class GeneralHelper
    {
        public static OSInfo GetOSInfo()
        {
            var os = Environment.OSVersion;
            // Windows 8 is version 6.2.
            return new OSInfo { IsWin7OrLower = os.Platform == PlatformID.Win32NT && os.Version < new Version(6, 2) };
        }
    }
}
