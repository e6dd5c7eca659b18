using System;
using System.Drawing.Text;
using System.IO;

namespace VALNEVIK.Huxley.UI.Framework.Skin
{
    /// <summary>
    /// Loads the font files that the skins draw with from the program's folder into a private font
    /// collection; a file that is not installed is left out.
    /// </summary>
    public class FontManager
    {
        private PrivateFontCollection _fonts = new PrivateFontCollection();

        public static FontManager Instance { get; } = new FontManager();

        public void Register(string fontFileName)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fontFileName);
            if (File.Exists(path))
            {
                _fonts.AddFontFile(path);
            }
        }

        public void UnregisterAll()
        {
            _fonts.Dispose();
            _fonts = new PrivateFontCollection();
        }
    }
}
