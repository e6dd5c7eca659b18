using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    /// <summary>
    /// Brings a window of another instance of the program in front of the user.
    /// </summary>
    public static class WindowHelper
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr windowHandle);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr windowHandle);

        /// <returns>False when the window could not be brought forward.</returns>
        public static bool BringWindowToForeground(IntPtr windowHandle)
        {
            if (windowHandle == IntPtr.Zero)
            {
                return false;
            }

            try
            {
                if (IsIconic(windowHandle))
                {
                    Win32APIs.ShowWindow(windowHandle, 9); // SW_RESTORE
                }

                return SetForegroundWindow(windowHandle);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // Without the Windows API only a window of this process can be activated.
                var form = Control.FromHandle(windowHandle) as Form;
                form?.Activate();
                return form != null;
            }
        }
    }
}
