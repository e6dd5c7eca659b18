using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Controls
{
    /// <summary>
    /// The Edit menu's work on the control that has the focus.
    /// </summary>
    public static class HuxleyMenuManager
    {
        /// <summary>
        /// Empties the text of an editable text box or combo box; other controls, and read-only or
        /// list-only ones, are left alone.
        /// </summary>
        public static void ClearControl(Control control)
        {
            if (control is TextBoxBase textBox && !textBox.ReadOnly)
            {
                textBox.Clear();
            }
            else if (control is ComboBox comboBox && comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                comboBox.Text = string.Empty;
            }
        }
    }
}
