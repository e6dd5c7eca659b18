using System.Configuration;

namespace VALNEVIK.AR.Common.Configuration
{
    /// <summary>
    /// The addresses of the cloud services, from the cloudClient section of the app config.
    /// </summary>
    public class CloudClientConfigurationSection : ConfigurationSection
    {
        public static CloudClientConfigurationSection Configuration =>
            ConfigurationManager.GetSection("cloudClient") as CloudClientConfigurationSection ?? new CloudClientConfigurationSection();

        [ConfigurationProperty("collaborationServicesUrl", DefaultValue = "http://127.0.0.1:8731/collaboration")]
        public string CollaborationServicesUrl => (string)this["collaborationServicesUrl"];
    }
}
