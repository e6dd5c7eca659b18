using DevExpress.XtraGrid;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// The view of an ExtGridControl's rows.
    /// </summary>
    public class ExtGridView : GridView
    {
        public ExtGridView(GridControl grid)
            : base(grid)
        {
        }
    }
}
