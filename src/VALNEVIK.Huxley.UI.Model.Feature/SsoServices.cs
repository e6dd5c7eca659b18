using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.UI.Model.Feature
{
    /// <summary>
    /// Whether cloud sign-in goes through the system browser (single sign-on).
    /// </summary>
    public static class SsoServices
    {
        /// <summary>The app setting IsSsoEnabled; off when missing.</summary>
        public static bool IsSsoFlowEnabled()
        {
            return ConfigurationHelper.Instance.GetAppSetting("IsSsoEnabled", false);
        }
    }
}
