using System;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Runs work against a control on the control's own thread.
    /// </summary>
    public static class CrossThreadHelper
    {
        /// <summary>Runs the action now when on the control's thread, otherwise waits for that thread to run it.</summary>
        public static void InvokeSafe<T>(T control, Action<T> action) where T : Control
        {
            if (control.IsDisposed)
            {
                return;
            }

            if (control.InvokeRequired)
            {
                control.Invoke(action, control);
            }
            else
            {
                action(control);
            }
        }

        public static void InvokeSafe(this Control control, Action action)
        {
            InvokeSafe(control, c => action());
        }
    }
}
