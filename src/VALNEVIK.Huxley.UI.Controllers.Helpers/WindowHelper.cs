using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    /// <summary>
    /// Brings a window of another instance of the program in front of the user.
    /// </summary>
    public static class WindowHelper
    {
        private const int SwRestore = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr windowHandle);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr windowHandle);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr windowHandle, int command);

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
                    ShowWindow(windowHandle, SwRestore);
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
