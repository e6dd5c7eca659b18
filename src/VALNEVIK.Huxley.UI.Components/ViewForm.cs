using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// A view of the client. As it stands it is the generic view: titled with the screen's name,
    /// it shows the entity information it was opened with.
    /// </summary>
    public class ViewForm : Form, IViewForm, IViewContainer
    {
        public ViewForm(UIViewType viewType, EntityInfo entityInfo)
        {
            UIViewType = viewType;
            EntityInfo = entityInfo;
            Name = ScreenName(viewType);
            Text = Regex.Replace(Name, "(?<=[a-z])(?=[A-Z])", " ");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 320);

            if (GetType() == typeof(ViewForm))
            {
                Controls.Add(new TextBox
                {
                    Name = "entityInfoText",
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Vertical,
                    Text = DescribeEntityInfo(entityInfo)
                });
            }
        }

        public UIViewType UIViewType { get; }

        public EntityInfo EntityInfo { get; }

        /// <summary>The presenter that opened the view.</summary>
        public IUIViewPresenter Presenter { get; internal set; }

        /// <summary>What the view hands back when it was opened as a dialog; null when nothing.</summary>
        public object Result { get; protected set; }

        /// <summary>The generic view prints what it shows.</summary>
        public virtual bool ShowPrintButton => GetType() == typeof(ViewForm);

        public bool IsForceClosed { get; private set; }

        public bool ClosingCompanyFile { get; set; }

        public Form FormProperties => this;

        /// <summary>The generic view has no toolbar of its own whose state follows activation.</summary>
        public virtual void UpdateFormProperties(bool isActive)
        {
        }

        /// <summary>
        /// Prints the title and the entity information to the default printer; the user is told
        /// when there is none.
        /// </summary>
        public virtual void ClickPrintButton()
        {
            using (var document = new PrintDocument { DocumentName = Text })
            {
                document.PrintPage += (sender, e) => e.Graphics.DrawString(Text + "\r\n\r\n" + DescribeEntityInfo(EntityInfo), Font, Brushes.Black, e.MarginBounds);
                try
                {
                    document.Print();
                }
                catch (InvalidPrinterException ex)
                {
                    MessageBoxAlert.Show(MessageBoxAlertType.Error, ex.Message, Text, this);
                }
            }
        }

        /// <summary>Makes the view a dialog of a fixed client size that keeps out of the taskbar.</summary>
        protected void SetFixedDialogSize(int width, int height)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(width, height);
        }

        public IViewContainer GetMainContainer()
        {
            return this;
        }

        public void ForceClose()
        {
            IsForceClosed = true;
            Close();
        }

        /// <summary>
        /// The name declared first for the value: for a view type the screen's own, of the names
        /// that it stands under.
        /// </summary>
        private static string ScreenName(Enum value)
        {
            return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(field => Equals(field.GetValue(null), value))?.Name ?? value.ToString();
        }

        private static string DescribeEntityInfo(EntityInfo entityInfo)
        {
            var parameters = entityInfo.Parameters ?? new object[0];
            return "Entity type: " + (entityInfo.EntityType?.Name ?? "(none)") + "\r\n"
                + "Entity id: " + (entityInfo.EntityId ?? "(none)") + "\r\n"
                + "Edit mode: " + ScreenName(entityInfo.EditMode) + "\r\n"
                + "Parameters: " + (parameters.Length == 0 ? "(none)" : string.Join(", ", parameters.Select(p => p?.ToString() ?? "null")));
        }
    }
}
