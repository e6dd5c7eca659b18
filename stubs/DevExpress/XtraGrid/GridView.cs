// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView: a view of a grid's rows, whose active editor
// is the control that edits the current cell, here the DataGridView's editing control.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridView
    {
        private readonly GridControl _grid;

        public GridView(GridControl grid)
        {
            _grid = grid;
        }

        public Control ActiveEditor => _grid.EditingControl;
    }
}
