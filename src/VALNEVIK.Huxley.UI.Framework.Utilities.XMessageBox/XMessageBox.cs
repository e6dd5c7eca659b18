/*
 * Builds the box in code and shows it modal, returning the DialogResult of the button that closed
 * it. An information icon sits at the top left, with one word-wrapped label per paragraph stacked
 * to its right. The buttons go in a row under the text, placed from right to left. The client size
 * is worked out from where that row lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox
{
    /// <summary>
    /// A message box of paragraphs and buttons, built for each message and shown modal.
    /// </summary>
    public class XMessageBox : Form
    {
        private const int Gap = 16;
        private const int TextLeft = 64;
        private const int TextWidth = 360;

        public static XMessageBox GetMessageBox()
        {
            return new XMessageBox();
        }

        /// <summary>
        /// Shows the paragraphs beside the image (Information is the only one), with the buttons in a
        /// row underneath, and returns the result of the button that closed the box.
        /// </summary>
        public DialogResult ShowDialogCore(string title, List<BodyItem> paragraphs, List<ModalDialogButton> buttons, MessageBoxImage image)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Controls.Add(new PictureBox { Image = SystemIcons.Information.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(Gap, Gap) });
            var top = Gap;
            foreach (var paragraph in paragraphs)
            {
                // Measuring at a width of 360 and a height of 0 with WordBreak gives the wrapped
                // height, so each label is just tall enough for its text.
                var height = TextRenderer.MeasureText(paragraph.Paragraph, Font, new Size(TextWidth, 0), TextFormatFlags.WordBreak).Height;
                Controls.Add(new Label { Text = paragraph.Paragraph, Bounds = new Rectangle(TextLeft, top, TextWidth, height) });
                // Each paragraph is followed by an 8-pixel gap: paragraphs 30 and 45 high leave
                // top at 16+30+8+45+8 = 107.
                top += height + Gap / 2;
            }

            // The button row never starts above 64 plus 8: with top at 40 it starts at 72, with
            // top at 107 at 115.
            top = Math.Max(top, TextLeft) + Gap / 2;
            var right = TextLeft + TextWidth;
            var buttonHeight = 0;
            // Walking backwards from the right edge at 424 keeps the buttons in list order from
            // left to right.
            for (var i = buttons.Count - 1; i >= 0; i--)
            {
                var button = new Button { Text = buttons[i].Text, DialogResult = buttons[i].DialogResult };
                button.Width = Math.Max(button.Width, button.PreferredSize.Width);
                right -= button.Width;
                button.Location = new Point(right, top);
                right -= Gap / 2;
                buttonHeight = button.Height;
                Controls.Add(button);
                // If several buttons are marked default, the earliest in the list wins, because it
                // is handled last.
                if (buttons[i].IsDefaultButton)
                {
                    AcceptButton = button;
                }
            }

            // The width is always 440. The height ends 16 below the button row, using the last
            // button's height, which stays 0 when there are no buttons.
            ClientSize = new Size(TextLeft + TextWidth + Gap, top + buttonHeight + Gap);
            return ShowDialog();
        }
    }
}
