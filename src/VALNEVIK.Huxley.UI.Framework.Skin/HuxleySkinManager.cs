using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// Holds the current skin and puts it on the configured screens. The new skin draws a screen's
    /// tool strips in the flat system style, the default skin in the professional style.
    /// </summary>
    public class HuxleySkinManager
    {
        private HuxleySkin _currentSkin;

        public static HuxleySkinManager Instance { get; } = new HuxleySkinManager();

        public bool IsEnabled { get; set; }

        public HuxleySkin CurrentSkin
        {
            get => _currentSkin;
            set
            {
                _currentSkin = value;
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (SkinConfiguration.Instance.Screens.Contains(form.GetType()))
                    {
                        Apply(form);
                    }
                }
            }
        }

        public void Apply(Control screen)
        {
            foreach (Control control in screen.Controls)
            {
                if (control is ToolStrip toolStrip)
                {
                    toolStrip.RenderMode = _currentSkin == HuxleySkin.New ? ToolStripRenderMode.System : ToolStripRenderMode.Professional;
                }
            }
        }
    }
}
