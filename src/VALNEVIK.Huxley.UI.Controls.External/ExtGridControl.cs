using DevExpress.XtraGrid;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// A data grid whose focused view is an ExtGridView.
    /// </summary>
    public class ExtGridControl : GridControl
    {
        public ExtGridControl()
        {
            FocusedView = new ExtGridView(this);
        }
    }
}
