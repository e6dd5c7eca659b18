using System;
using System.Runtime.InteropServices;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Structures of the Windows user interface API.
    /// </summary>
    public static class User32
    {
        /// <summary>The data of a WM_COPYDATA message.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
    }
}
