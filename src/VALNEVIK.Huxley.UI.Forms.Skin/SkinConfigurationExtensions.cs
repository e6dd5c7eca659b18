using System.Windows.Forms;
using VALNEVIK.Huxley.UI.Framework.Skin;

namespace VALNEVIK.Huxley.UI.Forms.Skin
{
    /// <summary>
    /// Fluent set-up of the skin configuration: Configure(configuration).ScreenOn&lt;TForm&gt;() makes
    /// the screen TForm wear the current skin.
    /// </summary>
    public static class SkinConfigurationExtensions
    {
        public static SkinConfiguration Configure(SkinConfiguration configuration)
        {
            return configuration;
        }

        public static SkinConfiguration ScreenOn<TForm>(this SkinConfiguration configuration) where TForm : Form
        {
            configuration.Screens.Add(typeof(TForm));
            return configuration;
        }
    }
}
