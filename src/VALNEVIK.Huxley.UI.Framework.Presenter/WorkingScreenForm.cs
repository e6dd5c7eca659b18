/*
 * Shows a borderless, always-on-top window centred on the screen, with a bold title and a one-line
 * message. The owner creates it with both texts and can later change only the message through
 * SetMessage; the title stays as given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Presenter
{
    /// <summary>
    /// The working screen: a small borderless window that tells what the client is busy with.
    /// </summary>
    internal class WorkingScreenForm : Form
    {
        /// <summary>
        /// Kept as a field so that SetMessage reaches the same label later. The title label is
        /// never changed, so it needs no field.
        /// </summary>
        private readonly Label _message;

        public WorkingScreenForm(string title, string message)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            ClientSize = new Size(420, 140);
            Text = title;

            Controls.Add(new Label { Text = title, Font = new Font(Font.FontFamily, 16f, FontStyle.Bold), Location = new Point(20, 24), AutoSize = true });
            _message = new Label { Name = "message", Text = message, Location = new Point(22, 84), Size = new Size(380, 24) };
            Controls.Add(_message);
        }

        public void SetMessage(string message)
        {
            _message.Text = message;
        }
    }
}
