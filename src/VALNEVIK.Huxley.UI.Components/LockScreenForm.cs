using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Results;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The lock screen that shows after a time without input: the signed-in user unlocks by
    /// signing in again, or logs out, or exits. Its result is the ActionResult of the choice.
    /// </summary>
    public class LockScreenForm : ViewForm
    {
        private readonly IdamAuthenticator _authenticator;

        /// <param name="entityInfo">The IdamAuthenticator of the signed-in user, first.</param>
        public LockScreenForm(EntityInfo entityInfo)
            : base(UIViewType.LockScreen, entityInfo)
        {
            _authenticator = (entityInfo.Parameters ?? new object[0]).OfType<IdamAuthenticator>().First();
            // A lock screen that is closed some other way (a forced logout) gives Cancel.
            Result = ActionResult.Cancel;

            Text = "AccountRight is locked";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 150);

            Controls.Add(new Label
            {
                Text = "AccountRight was locked because it wasn't used for a while. Sign in again as " + _authenticator.UserName + " to unlock it.",
                Location = new Point(12, 12),
                Size = new Size(436, 60)
            });

            var unlock = AddButton("unlockButton", "&Unlock", 12, (sender, e) => Unlock());
            AddButton("logoutButton", "&Log out", 162, (sender, e) => Choose(ActionResult.Logout));
            AddButton("exitButton", "E&xit AccountRight", 312, (sender, e) => Choose(ActionResult.ExitApp));
            AcceptButton = unlock;
        }

        private Button AddButton(string name, string text, int left, System.EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(left, 100), Size = new Size(136, 32) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void Unlock()
        {
            if (_authenticator.Unlock(this))
            {
                Choose(ActionResult.Unlock);
            }
            else
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Information, "Sign in as " + _authenticator.UserName + " to unlock AccountRight, or log out.", Text, this);
            }
        }

        private void Choose(ActionResult result)
        {
            Result = result;
            DialogResult = DialogResult.OK;
        }
    }
}
