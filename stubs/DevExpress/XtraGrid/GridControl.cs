// Stand-in for DevExpress.XtraGrid.GridControl: a data grid, here the WinForms DataGridView, with the
// view that has the focus.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            FocusedView = new GridView(this);
        }

        public GridView FocusedView { get; protected set; }
    }
}
