using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Shows a message box through an instance that can be handed to the code that needs one.
    /// </summary>
    public interface IMessageBoxAlert
    {
        DialogResult Show(MessageBoxAlertType type, string message, string caption, MessageBoxAlertButtons buttons,
                          string yesButtonText = null, string okButtonText = null, string noButtonText = null);
    }
}
