using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    public static class LookAndFeelHelper
    {
        /// <summary>
        /// Repaints every open form after the application-wide look has changed, so none keeps
        /// drawing in the old one.
        /// </summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                form.Invalidate(true);
            }
        }
    }
}
