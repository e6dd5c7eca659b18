/*
 * Holds a paint action for a rounded background, which nothing in this class calls, and accepts
 * designer initialisation calls without acting on them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls.Standard
{
    /// <summary>
    /// The main window's menu bar.
    /// </summary>
    public class StaMenuStrip : MenuStrip, ISupportInitialize
    {
        public Action<PaintEventArgs> RoundedBackgroundPainter { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
