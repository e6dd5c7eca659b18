using System.Linq;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Extensions
{
    /// <summary>
    /// Describes the user's screens for telemetry.
    /// </summary>
    public static class DisplayExtensions
    {
        /// <summary>For example "1920x1080;1280x1024".</summary>
        public static string GetUserDisplayResolutions(this Screen[] screens)
        {
            return string.Join(";", screens.Select(screen => screen.Bounds.Width + "x" + screen.Bounds.Height));
        }

        /// <summary>The scaling as a percentage, for example "125%" for a scale factor of 1.25.</summary>
        public static string GetWindowsScaling(this Control control, float scaleFactor)
        {
            return (int)System.Math.Round(scaleFactor * 100) + "%";
        }
    }
}
