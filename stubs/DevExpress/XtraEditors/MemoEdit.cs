// Stand-in for DevExpress.XtraEditors.MemoEdit: a multi-line text editor, here a multi-line TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }
}
