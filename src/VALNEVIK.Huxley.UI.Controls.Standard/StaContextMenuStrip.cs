using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls.Standard
{
    /// <summary>
    /// A drop-down menu of the main window. A rounded background painter, when one is given, paints
    /// the background in place of the renderer.
    /// </summary>
    public class StaContextMenuStrip : ContextMenuStrip, ISupportInitialize
    {
        public StaContextMenuStrip(IContainer container)
            : base(container)
        {
        }

        public Action<PaintEventArgs> RoundedBackgroundPainter { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (RoundedBackgroundPainter != null)
                RoundedBackgroundPainter(e);
            else
                base.OnPaintBackground(e);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
