/*
 * A fixed-size modal dialog that shows a text box for the account with Sign in and Cancel buttons.
 * The caller reads UserName once ShowDialog returns OK. Each button carries its own DialogResult,
 * so clicking either one closes the dialog without a click handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Utilities
{
    /// <summary>
    /// Asks for the account to sign in to the cloud with.
    /// </summary>
    public class CloudSignInDialog : Form
    {
        private readonly TextBox _userName;

        /// <param name="userName">The account to offer, or null.</param>
        public CloudSignInDialog(string userName)
        {
            Text = "Sign in to AccountRight Live";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 130);

            Controls.Add(new Label { Text = "Enter the email address of your VALNEVIK account.", Location = new Point(12, 12), AutoSize = true });
            _userName = new TextBox { Name = "userName", Text = userName ?? string.Empty, Location = new Point(12, 40), Size = new Size(376, 23) };
            Controls.Add(_userName);

            var signIn = new Button { Name = "signInButton", Text = "Sign in", Location = new Point(212, 86), Size = new Size(85, 30), DialogResult = DialogResult.OK };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", Location = new Point(303, 86), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            // Sign in is enabled only while the trimmed text is non-empty. This is checked once
            // for the offered name and again on every text change, so an entry of only spaces
            // cannot be accepted.
            signIn.Enabled = UserName.Length > 0;
            _userName.TextChanged += (sender, e) => signIn.Enabled = UserName.Length > 0;
            Controls.Add(signIn);
            Controls.Add(cancel);
            // The Enter key acts as Sign in and the Escape key as Cancel.
            AcceptButton = signIn;
            CancelButton = cancel;
        }

        /// <summary>The account entered, trimmed.</summary>
        public string UserName => _userName.Text.Trim();
    }
}
