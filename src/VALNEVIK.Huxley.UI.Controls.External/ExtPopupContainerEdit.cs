using DevExpress.XtraEditors;

namespace VALNEVIK.Huxley.UI.Controls.External
{
    /// <summary>
    /// An editor with a drop-down popup, which the Edit menu's Select from List opens.
    /// </summary>
    public class ExtPopupContainerEdit : PopupContainerEdit
    {
    }
}
