using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Enums;
using VALNEVIK.Huxley.UI.Framework.Skin;

namespace VALNEVIK.Huxley.UI.Controls.CSMDIParent
{
    /// <summary>
    /// The status bar's company-file button: it names the type of the open file and drops down the
    /// file's actions. It draws its own face: a dark ground behind its text, the art for its state
    /// (normal, rolled over, pressed) over that, and the text TextOffset pixels in from the left.
    /// </summary>
    public class CusCompanyFileStatusStripDropDownButton : ToolStripDropDownButton, ISupportInitialize, IBindableComponent
    {
        private static readonly Color Ground = Color.FromArgb(64, 64, 64);
        private ToolStripItemBindings _bindings;

        public CompanyFileType CompanyFileType { get; set; }

        public IconType IconType { get; set; }

        public Image ImageNormal { get; set; }

        public Image ImagePressed { get; set; }

        public Image ImageRollover { get; set; }

        public int TextOffset { get; set; }

        public ControlBindingsCollection DataBindings => Bindings.DataBindings;

        public BindingContext BindingContext
        {
            get => Bindings.BindingContext;
            set => Bindings.BindingContext = value;
        }

        private ToolStripItemBindings Bindings => _bindings ?? (_bindings = new ToolStripItemBindings(this));

        protected override void OnPaint(PaintEventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }

            var face = new Rectangle(Point.Empty, Size);
            using (var ground = new SolidBrush(Ground))
            {
                e.Graphics.FillRectangle(ground, face);
            }

            var art = Pressed ? ImagePressed : Selected ? ImageRollover : ImageNormal;
            if (art != null)
            {
                e.Graphics.DrawImage(art, face);
            }

            var textArea = new Rectangle(TextOffset, 0, Width - TextOffset, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textArea, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
