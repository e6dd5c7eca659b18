using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The main window, as the views and services that it hosts see it.
    /// </summary>
    public interface IParentForm
    {
        Form[] MdiChildren { get; }

        void Activate();

        void BringToFront();

        /// <summary>Warns that SMS two-factor sign-in will soon be required.</summary>
        void ShowMfaWarningModal(IUIContext context);

        /// <summary>Tells that SMS two-factor sign-in is now required.</summary>
        void ShowMfaModal(IUIContext context);
    }
}
