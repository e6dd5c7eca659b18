using VALNEVIK.Huxley.UI.Framework.Skin;

namespace VALNEVIK.Huxley.UI.Controls
{
    public static class ControlUtilities
    {
        /// <summary>
        /// Starts the application in the default skin; a company file may switch it later.
        /// </summary>
        public static void SetDefaultSkin()
        {
            HuxleySkinManager.Instance.CurrentSkin = HuxleySkin.Default;
        }
    }
}
