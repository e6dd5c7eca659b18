/*
 * Declares the user32.dll imports that register, and later remove, a shutdown-block reason string
 * for a window handle.
 */
using System.Runtime.InteropServices;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern bool ShutdownBlockReasonCreate(
            nint hWnd,
            [MarshalAs(UnmanagedType.LPWStr)] string pwszReason);
        [DllImport("user32.dll")]
        internal static extern bool ShutdownBlockReasonDestroy(nint hWnd);
    }
}
