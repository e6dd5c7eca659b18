using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Watches the process's count of GDI objects, which Windows limits per process.
    /// </summary>
    public static class GdiResourceMonitor
    {
        private const uint GrGdiObjects = 0;

        [DllImport("user32.dll")]
        private static extern uint GetGuiResources(IntPtr processHandle, uint flags);

        /// <returns>The count, or -1 where Windows cannot tell it.</returns>
        public static int GetGdiObjectCount()
        {
            try
            {
                using (var process = Process.GetCurrentProcess())
                {
                    return (int)GetGuiResources(process.Handle, GrGdiObjects);
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Disposes the hidden dialogs that the form still owns; views, hidden on purpose, are kept.
        /// </summary>
        /// <returns>How many were disposed.</returns>
        public static int CleanupHiddenControls(Form form)
        {
            var hidden = form.OwnedForms.Where(owned => !owned.Visible && !(owned is IViewForm)).ToList();
            foreach (var owned in hidden)
            {
                owned.Dispose();
            }

            return hidden.Count;
        }
    }
}
