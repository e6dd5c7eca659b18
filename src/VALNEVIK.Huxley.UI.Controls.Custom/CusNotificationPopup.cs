/*
 * Everything is built once in the constructor as a two-column table: the caption and the message
 * span both columns, the optional detail puts its image left of its text, and a right-to-left row
 * of buttons comes last. Both text blocks go through CreateLinkedLabel, and both buttons go
 * through AddButton, whose click closes the form when the handler allows it. Every time the popup
 * becomes visible it comes to the front and runs the display action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.Utilities.Win32;

namespace VALNEVIK.Huxley.UI.Controls.Custom
{
    /// <summary>
    /// A notification that sits inside the main window, 300 pixels wide: a caption, a message, an
    /// optional detail line with its image, and up to two buttons. In the message and the detail the
    /// text between &lt;LINK&gt; and &lt;/LINK&gt; links to the given address. A button's handler
    /// returns whether the notification is done; if so it closes.
    /// </summary>
    public class CusNotificationPopup : Form
    {
        private const int PopupWidth = 300;
        private const string LinkStart = "<LINK>";
        private const string LinkEnd = "</LINK>";
        /// <summary>
        /// Runs on every change to visible, not only the first; null runs nothing.
        /// </summary>
        private readonly Action _onDisplay;

        public CusNotificationPopup(string caption, string message, string detailText, Bitmap detailImage, string linkUrl,
            string yesText, Func<bool> yesHandler, string noText, Func<bool> noHandler, Action onDisplay,
            Action telemetryOnHyperlink, string detailedTextLinkUrl)
        {
            _onDisplay = onDisplay;
            // As a non-top-level form the popup can be added as a child control of the main
            // window.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            BackColor = SystemColors.Window;
            Padding = new Padding(12);

            var layout = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var captionLabel = new Label { Text = caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(0, 0, 0, 8) };
            layout.Controls.Add(captionLabel, 0, 0);
            layout.SetColumnSpan(captionLabel, 2);

            var messageLabel = CreateLinkedLabel(message, linkUrl, telemetryOnHyperlink);
            layout.Controls.Add(messageLabel, 0, 1);
            layout.SetColumnSpan(messageLabel, 2);

            // Without detail text neither the image nor the detail label is added, so detailImage
            // is ignored and row 2 stays empty.
            if (!string.IsNullOrEmpty(detailText))
            {
                layout.Controls.Add(new PictureBox { Image = detailImage, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 8, 4, 0) }, 0, 2);
                // The detail link records no telemetry, so null is passed as its click action.
                var detailLabel = CreateLinkedLabel(detailText, detailedTextLinkUrl, null);
                detailLabel.Margin = new Padding(0, 8, 0, 0);
                layout.Controls.Add(detailLabel, 1, 2);
            }

            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true, Margin = new Padding(0, 12, 0, 0) };
            // The panel flows right to left, so the no button, added first, ends up rightmost with
            // yes on its left.
            AddButton(buttons, noText, noHandler);
            AddButton(buttons, yesText, yesHandler);
            layout.Controls.Add(buttons, 0, 3);
            layout.SetColumnSpan(buttons, 2);

            Controls.Add(layout);
            Width = PopupWidth;
            // With 12 pixels of padding the table is measured at 276 pixels wide, and 24 is added
            // to the height it asks for.
            Height = layout.GetPreferredSize(new Size(PopupWidth - Padding.Horizontal, 0)).Height + Padding.Vertical;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Added last to the parent's controls, the popup would sit behind its MDI area.
                BringToFront();
                _onDisplay?.Invoke();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        private static LinkLabel CreateLinkedLabel(string text, string url, Action onLinkClicked)
        {
            // Text wraps at 260 pixels; a zero maximum height lets the label grow downward.
            var label = new LinkLabel { AutoSize = true, MaximumSize = new Size(PopupWidth - 40, 0), Margin = Padding.Empty };
            // The start tag comes before the link, so start is already the link's index in the
            // stripped text, and end minus start minus 6 is its length: in "Go <LINK>here</LINK>"
            // start is 3 and end is 13, which links 4 characters from index 3, "here" in "Go
            // here".
            var start = text.IndexOf(LinkStart, StringComparison.Ordinal);
            var end = text.IndexOf(LinkEnd, StringComparison.Ordinal);
            label.Text = text.Replace(LinkStart, string.Empty).Replace(LinkEnd, string.Empty);
            // Clearing drops the link that a LinkLabel otherwise spans over its whole text; with
            // no URL or misordered tags the text stays plain, and only the first tag pair is
            // linked.
            label.Links.Clear();
            if (start >= 0 && end > start && !string.IsNullOrEmpty(url))
            {
                label.Links.Add(start, end - start - LinkStart.Length, url);
            }

            label.LinkClicked += (sender, e) =>
            {
                Win32Wrapper.LaunchWebBrowser((string)e.Link.LinkData);
                onLinkClicked?.Invoke();
            };
            return label;
        }

        private void AddButton(FlowLayoutPanel buttons, string text, Func<bool> handler)
        {
            // A null text adds no button; an empty string still adds one.
            if (text == null)
            {
                return;
            }

            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) =>
            {
                // A null handler lets the click close the popup.
                if (handler == null || handler())
                {
                    Close();
                }
            };
            buttons.Controls.Add(button);
        }
    }
}
