using System.Collections.Generic;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// The preferences that a company file's document keeps, by name, each "true" or "false"; a
    /// preference the document does not hold is off.
    /// </summary>
    public class UICompanyPreferences : ICompanyPreferences, IUserPreferences
    {
        private readonly IDictionary<string, string> _preferences;

        public UICompanyPreferences(IDictionary<string, string> preferences)
        {
            _preferences = preferences ?? new Dictionary<string, string>();
        }

        public bool UseRetailManager => IsOn(nameof(UseRetailManager));

        public bool UseMultiCurrency2 => IsOn(nameof(UseMultiCurrency2));

        public bool IsPayrollSetupComplete => IsOn(nameof(IsPayrollSetupComplete));

        public bool ShowFieldHelp => IsOn(nameof(ShowFieldHelp));

        public bool SaveWindowSizes => IsOn(nameof(SaveWindowSizes));

        public bool PromptForDataBackupOnClose => IsOn(nameof(PromptForDataBackupOnClose));

        private bool IsOn(string name)
        {
            return _preferences.TryGetValue(name, out var value) && bool.TryParse(value, out var on) && on;
        }
    }
}
