using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Services.Core;

namespace VALNEVIK.Huxley.Context
{
    /// <summary>
    /// The running client.
    /// </summary>
    public class Application
    {
        public Application(IServiceFactoryManager serviceFactoryManager, HuxleyConfigurationSettings configurationSettings)
        {
        }

        /// <summary>
        /// The client's full version. It names the registry key that keeps the post-install flags,
        /// so each new version copies its templates and upgrades user.config once.
        /// </summary>
        public static string HuxleyVersion => global::VALNEVIK.Huxley.Application.Program.ApplicationVersion.ToString();
    }
}
