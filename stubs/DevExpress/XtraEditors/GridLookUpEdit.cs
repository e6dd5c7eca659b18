// Stand-in for DevExpress.XtraEditors.GridLookUpEdit: an editor that picks a value from a drop-down
// list, here a WinForms ComboBox whose drop-down is the popup.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : ComboBox
    {
        public void ShowPopup()
        {
            DroppedDown = true;
        }
    }
}
