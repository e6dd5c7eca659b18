using System;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Resources;

namespace VALNEVIK.Huxley.UI.Utilities
{
    /// <summary>
    /// Display texts for enum values, read from Languages. The text of a value is the entry named
    /// "&lt;enum type&gt;_&lt;value name&gt;", under any of the value's names when it has aliases;
    /// without an entry the value's own name is the text.
    /// </summary>
    public static class LocalisationExtensions
    {
        public static string GetLocalisedText(this Enum value)
        {
            return Lookup(value, string.Empty) ?? value.ToString();
        }

        /// <summary>
        /// A text about a compliance region, such as its "FullName", read from the entry
        /// "ComplianceRegion_&lt;region&gt;_&lt;textKey&gt;". The product profile does not change the
        /// text.
        /// </summary>
        public static string GetLocalisedText(this ComplianceRegion region, IUIProductProfile productProfile, string textKey)
        {
            return Lookup(region, "_" + textKey) ?? region.ToString();
        }

        private static string Lookup(Enum value, string suffix)
        {
            var type = value.GetType();
            return Enum.GetNames(type)
                       .Where(name => Equals(Enum.Parse(type, name), value))
                       .Select(name => Languages.ResourceManager.GetString(type.Name + "_" + name + suffix, Languages.Culture))
                       .FirstOrDefault(text => text != null);
        }
    }
}
