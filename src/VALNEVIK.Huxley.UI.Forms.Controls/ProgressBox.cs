using System;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.UI.Forms.Controls
{
    /// <summary>
    /// A modal box that shows a title, a message and a progress bar while the application updates
    /// itself. The user cannot close it; it closes when the update reports that it has completed or
    /// failed.
    /// </summary>
    public class ProgressBox : Form
    {
        private readonly Label _titleLabel = new Label { AutoSize = true, Location = new Point(16, 16) };
        private readonly Label _messageLabel = new Label { AutoSize = true, Location = new Point(16, 44) };
        private readonly ProgressBar _progressBar = new ProgressBar { Style = ProgressBarStyle.Marquee, Bounds = new Rectangle(16, 72, 388, 18) };
        private bool _updateProgressMessages;

        public ProgressBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            // The working screen, which may still show, stays above other windows; so does the box.
            TopMost = true;
            StartPosition = FormStartPosition.CenterParent;
            _titleLabel.Font = new Font(Font.FontFamily, Font.Size * 1.2f, FontStyle.Bold);
            Controls.AddRange(new Control[] { _titleLabel, _messageLabel, _progressBar });
        }

        /// <summary>
        /// With updateProgressMessages the message follows the stage that the update reports;
        /// otherwise the given message stays.
        /// </summary>
        public DialogResult ShowDialog(string caption, string title, string message, IWin32Window owner, bool updateProgressMessages)
        {
            // The caption decides whether the box has a title bar, so the size is set after it;
            // a longer title or message widens the box.
            Text = caption;
            _titleLabel.Text = title;
            _messageLabel.Text = message;
            ClientSize = new Size(Math.Max(420, Math.Max(_titleLabel.PreferredWidth, _messageLabel.PreferredWidth) + 32), 108);
            _progressBar.Width = ClientSize.Width - 32;
            _updateProgressMessages = updateProgressMessages;
            return ShowDialog(owner);
        }

        public void UpdateProgress(UpdateProgress progress)
        {
            switch (progress.Stage)
            {
                case UpdateStage.Completed:
                case UpdateStage.Failed:
                    Close();
                    return;
                case UpdateStage.None:
                    _progressBar.Style = ProgressBarStyle.Marquee;
                    return;
            }

            _progressBar.Style = ProgressBarStyle.Continuous;
            _progressBar.Value = Math.Max(0, Math.Min(100, progress.StageProgress));
            if (_updateProgressMessages)
            {
                _messageLabel.Text = StageMessage(progress.Stage) ?? _messageLabel.Text;
            }
        }

        private static string StageMessage(UpdateStage stage)
        {
            switch (stage)
            {
                case UpdateStage.CheckingForUpdates:
                    return "Checking for updates...";
                case UpdateStage.Downloading:
                    return "Downloading the update...";
                case UpdateStage.Applying:
                case UpdateStage.Installing:
                    return "Installing the update...";
                default:
                    return null;
            }
        }
    }
}
