/*
 * Calls ShowWindow from user32, and falls back to Windows Forms where that library or its entry
 * point cannot be loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Calls of the Windows API, with the Windows Forms equivalent where that API is missing.
    /// </summary>
    public static class Win32APIs
    {
        /// <summary>
        /// The ShowWindow command that restores a minimized or maximized window.
        /// </summary>
        private const int SwRestore = 9;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool NativeShowWindow(IntPtr windowHandle, int command);

        public static bool ShowWindow(IntPtr windowHandle, int command)
        {
            try
            {
                return NativeShowWindow(windowHandle, command);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Without the native call, only the restore command is emulated, and only for a
                // handle that belongs to a Form of this process. Any other command or handle
                // returns false.
                if (Control.FromHandle(windowHandle) is Form form && command == SwRestore)
                {
                    form.WindowState = FormWindowState.Normal;
                    return true;
                }

                return false;
            }
        }
    }
}
