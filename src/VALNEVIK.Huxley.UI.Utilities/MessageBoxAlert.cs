using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VALNEVIK.Huxley.Utilities.Win32;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// The program's message box: a message with the icon of its type, notes under it, a help
    /// button, hot links and up to three buttons, returning the result of the button pressed.
    /// The buttons sit in three slots, left to right: the first is Yes, OK or Retry and takes
    /// yesButtonText; the middle one is the single OK of an OK box or the No of Yes/No/Cancel and
    /// takes okButtonText; the last is No or Cancel and takes noButtonText. footer names the
    /// button that dismisses the box (the last one) when no other text does. Text of the message
    /// between &lt;a&gt; and &lt;/a&gt; is a hot link that runs the hot-link action of the same
    /// place in order; the help button runs the help action or opens the help topic, and the
    /// auxiliary link opens the address it shows. The box stays open for links and help.
    /// detailText is a note under the message; defaultToCancel makes the last button the default
    /// one and topMost keeps the box above other windows. A Yes/No box has no close box.
    /// </summary>
    public class MessageBoxAlert : Form, IMessageBoxAlert
    {
        private const int TextWidth = 420;

        public MessageBoxAlert()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(0, 0, 12, 12);
        }

        /// <summary>Raised before a box shows; the working screen ends on it, so it hides no box.</summary>
        public static event EventHandler Showing;

        /// <summary>Raises Showing for a box that is shown otherwise, such as the crash report.</summary>
        internal static void OnShowing() => Showing?.Invoke(null, EventArgs.Empty);

        public static DialogResult Show(MessageBoxAlertType type, string message, string caption = null,
                                        MessageBoxAlertButtons buttons = MessageBoxAlertButtons.OK,
                                        string yesButtonText = null, string okButtonText = null, string noButtonText = null,
                                        IWin32Window parent = null, IEnumerable<Action> hotLinks = null, string detailText = null,
                                        bool defaultToCancel = false, bool topMost = false, string footer = null)
        {
            return ShowAlert(type, message, caption, buttons, new[] { yesButtonText, okButtonText, noButtonText }, footer, parent,
                             hotLinks, null, detailText, null, Size.Empty, null, null, defaultToCancel, topMost, false);
        }

        public static DialogResult Show(MessageBoxAlertType type, string message, MessageBoxAlertButtons buttons)
        {
            return Show(type, message, null, buttons);
        }

        public static DialogResult Show(MessageBoxAlertType type, string message, string caption, IWin32Window parent)
        {
            return Show(type, message, caption, MessageBoxAlertButtons.OK, parent: parent);
        }

        /// <summary>
        /// A box with a help button of the given size that runs helpAction; optionsCheckBoxText is
        /// a note under the message and auxiliaryLinkText an address shown as a link.
        /// </summary>
        public static DialogResult Show(MessageBoxAlertType type, string message, string caption, MessageBoxAlertButtons buttons,
                                        string yesButtonText, string okButtonText, string noButtonText,
                                        string helpText, int helpButtonHeight, int helpButtonWidth, Action helpAction,
                                        string optionsCheckBoxText = null, string auxiliaryLinkText = null)
        {
            return ShowAlert(type, message, caption, buttons, new[] { yesButtonText, okButtonText, noButtonText }, null, null,
                             null, optionsCheckBoxText, null, helpText, new Size(helpButtonWidth, helpButtonHeight), helpAction,
                             auxiliaryLinkText, false, false, false);
        }

        /// <summary>
        /// A box with a help button of the given size that opens a topic of the help site.
        /// </summary>
        public static DialogResult Show(MessageBoxAlertType type, string message, string caption, MessageBoxAlertButtons buttons,
                                        string yesButtonText, string okButtonText, string noButtonText,
                                        string helpText, int helpButtonHeight, int helpButtonWidth, string helpFile)
        {
            return Show(type, message, caption, buttons, yesButtonText, okButtonText, noButtonText, helpText, helpButtonHeight, helpButtonWidth,
                        () => HelpUtility.LaunchHelp(helpFile, null));
        }

        /// <summary>
        /// A box without a type icon; title is the message. hideCloseBox leaves the box without a
        /// close box, so one of the buttons must be chosen.
        /// </summary>
        public static DialogResult Show(string title, string caption, MessageBoxAlertButtons mbaType = MessageBoxAlertButtons.OK,
                                        string yesButtonText = null, string okButtonText = null, string noButtonText = null,
                                        IWin32Window parent = null, IEnumerable<Action> hotLinks = null, string optionsCheckBoxText = null,
                                        string detailText = null, bool defaultToCancel = false, bool topMost = false,
                                        MessageBoxOptions? options = null, bool hideCloseBox = false, string auxiliaryLinkText = null,
                                        string footer = null)
        {
            return ShowAlert(null, title, caption, mbaType, new[] { yesButtonText, okButtonText, noButtonText }, footer, parent,
                             hotLinks, optionsCheckBoxText, detailText, null, Size.Empty, null, auxiliaryLinkText,
                             defaultToCancel, topMost, hideCloseBox);
        }

        DialogResult IMessageBoxAlert.Show(MessageBoxAlertType type, string message, string caption, MessageBoxAlertButtons buttons,
                                           string yesButtonText, string okButtonText, string noButtonText)
        {
            return Show(type, message, caption, buttons, yesButtonText, okButtonText, noButtonText);
        }

        private static DialogResult ShowAlert(MessageBoxAlertType? type, string message, string caption, MessageBoxAlertButtons buttons,
                                              string[] buttonTexts, string footer, IWin32Window parent, IEnumerable<Action> hotLinks,
                                              string optionsCheckBoxText, string detailText, string helpText, Size helpButtonSize,
                                              Action helpAction, string auxiliaryLinkText, bool defaultToCancel, bool topMost,
                                              bool hideCloseBox)
        {
            OnShowing();
            using (var alert = new MessageBoxAlert())
            {
                alert.Text = caption ?? string.Empty;
                alert.TopMost = topMost;
                alert.StartPosition = parent == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                alert.ControlBox = !hideCloseBox && buttons != MessageBoxAlertButtons.YesNo;
                var content = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Margin = new Padding(0) };
                content.Controls.Add(CreateMessage(message, hotLinks?.ToList() ?? new List<Action>()));
                foreach (var note in new[] { optionsCheckBoxText, detailText }.Where(n => !string.IsNullOrEmpty(n)))
                {
                    content.Controls.Add(new Label { Text = note, AutoSize = true, MaximumSize = new Size(TextWidth, 0), Margin = new Padding(0, 10, 0, 0) });
                }

                if (!string.IsNullOrEmpty(auxiliaryLinkText))
                {
                    var link = new LinkLabel { Text = auxiliaryLinkText, AutoSize = true, MaximumSize = new Size(TextWidth, 0), Margin = new Padding(0, 10, 0, 0) };
                    link.LinkClicked += (s, e) => Win32Wrapper.LaunchWebBrowser(auxiliaryLinkText);
                    content.Controls.Add(link);
                }

                var top = new TableLayoutPanel { ColumnCount = 2, RowCount = 1, AutoSize = true, Margin = new Padding(0) };
                var icon = GetIcon(type);
                if (icon != null)
                {
                    top.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Size = icon.Size, Margin = new Padding(0, 0, 12, 0) }, 0, 0);
                }

                top.Controls.Add(content, 1, 0);
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Location = new Point(12, 12) };
                layout.Controls.Add(top);
                layout.Controls.Add(alert.CreateButtonRow(buttons, buttonTexts, footer, defaultToCancel, helpText, helpButtonSize, helpAction));
                alert.Controls.Add(layout);

                return parent == null ? alert.ShowDialog() : alert.ShowDialog(parent);
            }
        }

        /// <summary>
        /// The message as a label whose &lt;a&gt;…&lt;/a&gt; parts are links to the hot-link actions
        /// in order; a part without an action stays plain text.
        /// </summary>
        private static LinkLabel CreateMessage(string message, IList<Action> hotLinks)
        {
            var text = new StringBuilder();
            var links = new List<LinkLabel.Link>();
            var rest = message ?? string.Empty;
            int open, close;
            while ((open = rest.IndexOf("<a>", StringComparison.Ordinal)) >= 0
                   && (close = rest.IndexOf("</a>", open, StringComparison.Ordinal)) >= 0)
            {
                text.Append(rest, 0, open);
                var linkText = rest.Substring(open + 3, close - open - 3);
                if (links.Count < hotLinks.Count)
                {
                    links.Add(new LinkLabel.Link(text.Length, linkText.Length, hotLinks[links.Count]));
                }

                text.Append(linkText);
                rest = rest.Substring(close + 4);
            }

            text.Append(rest);
            var label = new LinkLabel { Text = text.ToString(), AutoSize = true, MaximumSize = new Size(TextWidth, 0), Margin = new Padding(0, 6, 0, 0) };
            label.Links.Clear();
            links.ForEach(link => label.Links.Add(link));
            label.LinkClicked += (s, e) => ((Action)e.Link.LinkData)?.Invoke();
            return label;
        }

        private Control CreateButtonRow(MessageBoxAlertButtons buttons, string[] buttonTexts, string footer, bool defaultToCancel,
                                        string helpText, Size helpButtonSize, Action helpAction)
        {
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right, Margin = new Padding(0, 16, 0, 0) };
            if (!string.IsNullOrEmpty(helpText))
            {
                var help = new Button { Text = helpText, Size = helpButtonSize, AutoSize = true, Margin = new Padding(0, 3, 24, 3) };
                help.Click += (s, e) => helpAction?.Invoke();
                row.Controls.Add(help);
            }

            var slots = GetSlots(buttons);
            var last = Array.FindLastIndex(slots, s => s != null);
            var created = new List<Button>();
            for (var i = 0; i < slots.Length; i++)
            {
                if (slots[i] == null)
                {
                    continue;
                }

                var text = !string.IsNullOrEmpty(buttonTexts[i]) ? buttonTexts[i]
                         : i == last && !string.IsNullOrEmpty(footer) ? footer
                         : slots[i].Item2;
                var button = new Button { Text = text, DialogResult = slots[i].Item1, AutoSize = true, MinimumSize = new Size(75, 23) };
                row.Controls.Add(button);
                created.Add(button);
            }

            AcceptButton = defaultToCancel ? created.Last() : created.First();
            CancelButton = created.Last();
            return row;
        }

        private static Tuple<DialogResult, string>[] GetSlots(MessageBoxAlertButtons buttons)
        {
            var ok = Tuple.Create(DialogResult.OK, "OK");
            var cancel = Tuple.Create(DialogResult.Cancel, "Cancel");
            var yes = Tuple.Create(DialogResult.Yes, "Yes");
            var no = Tuple.Create(DialogResult.No, "No");
            switch (buttons)
            {
                case MessageBoxAlertButtons.OKCancel:
                    return new[] { ok, null, cancel };
                case MessageBoxAlertButtons.RetryCancel:
                    return new[] { Tuple.Create(DialogResult.Retry, "Retry"), null, cancel };
                case MessageBoxAlertButtons.YesNo:
                    return new[] { yes, null, no };
                case MessageBoxAlertButtons.YesNoCancel:
                    return new[] { yes, no, cancel };
                default:
                    return new[] { null, ok, null };
            }
        }

        private static Icon GetIcon(MessageBoxAlertType? type)
        {
            switch (type)
            {
                case null:
                    return null;
                case MessageBoxAlertType.Question:
                    return SystemIcons.Question;
                case MessageBoxAlertType.Warning:
                case MessageBoxAlertType.Alert:
                    return SystemIcons.Warning;
                case MessageBoxAlertType.Error:
                case MessageBoxAlertType.Critical:
                    return SystemIcons.Error;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
