using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Keeps a form's window state and size between runs, in FormMemoryApplicationSettings under
    /// the form's name.
    /// </summary>
    public static class FormMemorySettingsHelper
    {
        /// <summary>Gives the form its saved size and, when asked, its saved state.</summary>
        public static void RetrieveFormSettings(Form form, bool includeWindowState)
        {
            var settings = new FormMemoryApplicationSettings();
            if (settings.Sizes.TryGetValue(form.Name, out var size) && size.Width > 0 && size.Height > 0)
            {
                form.Size = size;
            }

            if (includeWindowState && settings.WindowStates.TryGetValue(form.Name, out var windowState))
            {
                form.WindowState = windowState;
            }
        }

        public static void SaveFormSettings(Form form)
        {
            var settings = new FormMemoryApplicationSettings();
            settings.WindowStates[form.Name] = form.WindowState;
            if (form.WindowState == FormWindowState.Normal)
            {
                settings.Sizes[form.Name] = form.Size;
            }

            settings.Save();
        }
    }
}
