using DevExpress.XtraEditors;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// A multi-line text editor that the spell checker knows.
    /// </summary>
    public class ExtMemoEdit : MemoEdit
    {
    }
}
