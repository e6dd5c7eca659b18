/*
 * Base for dialog views that lay out their controls top to bottom. Each Add call places a control
 * at the running _top offset and moves _top down, so inputs appear in call order. AddButtons must
 * come last, since it puts the buttons under the current _top and sizes the form from them. The
 * action delegate's non-null return becomes Result and closes the dialog with OK; Refuse warns and
 * returns null, so the dialog stays open for a correction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// A view opened as a dialog: a column of labelled inputs over an action button and Cancel.
    /// The action gives the view's result, or null after telling the user why it could not;
    /// Cancel and the X button give null.
    /// </summary>
    public abstract class DialogViewForm : ViewForm
    {
        /// <summary>
        /// Labels sit at x 12 and inputs at x 162 (12 + 150).
        /// </summary>
        private const int LabelWidth = 150;
        private const int InputWidth = 280;
        /// <summary>
        /// Y offset of the next row: a note adds 44 and an input row 30, so one note and two text
        /// boxes leave it at 12 + 44 + 60 = 116.
        /// </summary>
        private int _top = 12;

        protected DialogViewForm(UIViewType viewType, EntityInfo entityInfo, string title)
            : base(viewType, entityInfo)
        {
            Text = title;
        }

        protected Label AddNote(string text)
        {
            // 150 + 280 + 96 = 526 is the form's client width of 538 less the 12-pixel left
            // margin.
            var note = new Label { Text = text, Location = new Point(12, _top), Size = new Size(LabelWidth + InputWidth + 96, 40) };
            Controls.Add(note);
            _top += 44;
            return note;
        }

        protected TextBox AddTextBox(string name, string label, string text = "", bool password = false)
        {
            var textBox = new TextBox { Name = name, Text = text, UseSystemPasswordChar = password, Width = InputWidth };
            AddRow(label, textBox);
            return textBox;
        }

        protected ComboBox AddComboBox(string name, string label, params object[] items)
        {
            var comboBox = new ComboBox { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = InputWidth };
            comboBox.Items.AddRange(items);
            // Selecting index 0 needs at least one item; with none, this set throws.
            comboBox.SelectedIndex = 0;
            AddRow(label, comboBox);
            return comboBox;
        }

        /// <summary>A path with a Browse button that asks the file dialog that browse makes.</summary>
        protected TextBox AddPathBox(string name, string label, string path, Func<FileDialog> browse)
        {
            var textBox = AddTextBox(name, label, path);
            // Placed from the text box's bounds, which AddTextBox has already set, and one pixel
            // higher so the two line up.
            var button = new Button { Name = name + "Browse", Text = "Browse...", Location = new Point(textBox.Right + 6, textBox.Top - 1), Width = 84 };
            button.Click += (sender, e) =>
            {
                using (var dialog = browse())
                {
                    // The dialog starts on the typed path, and the box changes only when the user
                    // confirms.
                    dialog.FileName = textBox.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox.Text = dialog.FileName;
                    }
                }
            };
            // Browse follows the box's Enabled state, so disabling the box also blocks browsing
            // for a path.
            textBox.EnabledChanged += (sender, e) => button.Enabled = textBox.Enabled;
            Controls.Add(button);
            return textBox;
        }

        protected CheckBox AddCheckBox(string name, string text)
        {
            var checkBox = new CheckBox { Name = name, Text = text, AutoSize = true };
            AddRow(string.Empty, checkBox);
            return checkBox;
        }

        /// <summary>The action button and Cancel, under the inputs.</summary>
        protected void AddButtons(string actionText, Func<object> action)
        {
            // Left edge 12 + 150 + 280 - 166 = 276; with Cancel 6 to its right, the pair spans 276
            // to 450.
            var actionButton = new Button { Name = "actionButton", Text = actionText, Location = new Point(12 + LabelWidth + InputWidth - 166, _top + 12), Width = 84 };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(actionButton.Right + 6, actionButton.Top), Width = 84 };
            actionButton.Click += (sender, e) =>
            {
                // Result is set even to null, so a refused action clears any earlier result.
                Result = action();
                if (Result != null)
                {
                    // Setting DialogResult closes the form when it is shown modally.
                    DialogResult = DialogResult.OK;
                }
            };
            Controls.Add(actionButton);
            Controls.Add(cancelButton);
            // Enter runs the action and Escape cancels.
            AcceptButton = actionButton;
            CancelButton = cancelButton;
            // The height is 12 below the buttons, which is why this must be the last layout call.
            SetFixedDialogSize(12 + LabelWidth + InputWidth + 96, actionButton.Bottom + 12);
        }

        /// <summary>Tells the user why the action could not be done; the view stays open.</summary>
        protected object Refuse(string message)
        {
            MessageBoxAlert.Show(MessageBoxAlertType.Warning, message, Text, this);
            return null;
        }

        private void AddRow(string label, Control input)
        {
            // The label is 3 pixels lower than the input so their text lines up.
            Controls.Add(new Label { Text = label, Location = new Point(12, _top + 3), Size = new Size(LabelWidth - 6, 20) });
            input.Location = new Point(12 + LabelWidth, _top);
            Controls.Add(input);
            // Rows are 30 apart, the room of a text box or combo box and a gap.
            _top += 30;
        }
    }
}
