/*
 * Adds to the context menu only a property that holds a paint action for a rounded background,
 * which nothing in this class calls. It also adds designer initialisation methods that do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls.Standard
{
    /// <summary>
    /// A drop-down menu of the main window.
    /// </summary>
    public class StaContextMenuStrip : ContextMenuStrip, ISupportInitialize
    {
        public StaContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        public Action<PaintEventArgs> RoundedBackgroundPainter { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
