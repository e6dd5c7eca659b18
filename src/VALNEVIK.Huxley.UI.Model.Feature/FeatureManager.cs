using VALNEVIK.Huxley.UI.API.Enums;

namespace VALNEVIK.Huxley.UI.Model.Feature
{
    /// <summary>
    /// The features of this client. No feature service is reachable from it, so every feature
    /// stays off.
    /// </summary>
    public class FeatureManager : IFeatureManager
    {
        public static IFeatureManager Current { get; } = new FeatureManager();

        public bool IsEnabled(Features feature, string key)
        {
            return false;
        }
    }
}
