using System;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Enums;

namespace VALNEVIK.Huxley.UI.Controls.CSMDIParent
{
    /// <summary>
    /// The main window's status bar, bound to the type of the open company file.
    /// </summary>
    public class CusStatusStrip : StatusStrip
    {
        public CusStatusStrip()
        {
            ToolStripItemBindings.ReadOnSourceChange(DataBindings);
        }

        public CompanyFileType CompanyFileType { get; set; }

        public Action<PaintEventArgs> RoundedBackgroundPainter { get; set; }
    }
}
