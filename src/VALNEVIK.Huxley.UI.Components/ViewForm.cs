using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;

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
            Name = viewType.ToString();
            Text = Regex.Replace(viewType.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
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

        /// <summary>The generic view has nothing to print.</summary>
        public virtual bool ShowPrintButton => false;

        public bool IsForceClosed { get; private set; }

        public bool ClosingCompanyFile { get; set; }

        public Form FormProperties => this;

        /// <summary>The generic view has no toolbar of its own whose state follows activation.</summary>
        public virtual void UpdateFormProperties(bool isActive)
        {
        }

        /// <summary>Not reached for the generic view, whose print button is never shown.</summary>
        public virtual void ClickPrintButton()
        {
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

        private static string DescribeEntityInfo(EntityInfo entityInfo)
        {
            var parameters = entityInfo.Parameters ?? new object[0];
            return "Entity type: " + (entityInfo.EntityType?.Name ?? "(none)") + "\r\n"
                + "Entity id: " + (entityInfo.EntityId ?? "(none)") + "\r\n"
                + "Edit mode: " + entityInfo.EditMode + "\r\n"
                + "Parameters: " + (parameters.Length == 0 ? "(none)" : string.Join(", ", parameters.Select(p => p?.ToString() ?? "null")));
        }
    }
}
