// Stand-in for DevExpress.XtraEditors.PopupContainerEdit: an editor with a drop-down popup, here a
// WinForms ComboBox whose drop-down is the popup.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : ComboBox
    {
        public void ShowPopup()
        {
            DroppedDown = true;
        }
    }
}
