// Stand-in for DevExpress.XtraEditors.TextEdit: a one-line text editor, here the WinForms TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
    }
}
