using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// The window states and sizes that the client remembers between runs, kept in the user's
    /// user.config; Upgrade brings them over from the previous version's user.config.
    /// </summary>
    public class FormMemoryApplicationSettings : ApplicationSettingsBase
    {
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Binary)]
        public Dictionary<string, FormWindowState> WindowStates
        {
            get => GetOrCreate<Dictionary<string, FormWindowState>>(nameof(WindowStates));
            set => this[nameof(WindowStates)] = value;
        }

        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.Binary)]
        public Dictionary<string, Size> Sizes
        {
            get => GetOrCreate<Dictionary<string, Size>>(nameof(Sizes));
            set => this[nameof(Sizes)] = value;
        }

        private T GetOrCreate<T>(string name) where T : class, new()
        {
            if (!(this[name] is T value))
            {
                value = new T();
                this[name] = value;
            }

            return value;
        }
    }
}
