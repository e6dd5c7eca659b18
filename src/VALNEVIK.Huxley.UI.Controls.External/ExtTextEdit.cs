using DevExpress.XtraEditors;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// A one-line text editor that the spell checker knows.
    /// </summary>
    public class ExtTextEdit : TextEdit
    {
    }
}
