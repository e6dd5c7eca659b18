using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// The settings that the core application starts with, from the app settings.
    /// </summary>
    public class HuxleyConfigurationSettings
    {
        /// <summary>The folder that holds the cloud's company files (app setting CloudFolder).</summary>
        public string CloudFolder { get; } = ConfigurationHelper.Instance.GetAppSetting("CloudFolder", string.Empty);
    }
}
