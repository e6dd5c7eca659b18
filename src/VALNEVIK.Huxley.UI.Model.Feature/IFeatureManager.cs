using VALNEVIK.Huxley.UI.API.Enums;

namespace VALNEVIK.Huxley.UI.Model.Feature
{
    /// <summary>
    /// Tells whether a feature is turned on, for a company file or for everyone.
    /// </summary>
    public interface IFeatureManager
    {
        /// <param name="feature">The feature.</param>
        /// <param name="key">The data file GUID it is asked for, or empty for everyone.</param>
        bool IsEnabled(Features feature, string key);
    }
}
