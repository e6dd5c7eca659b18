namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// The settings that the core application starts with. The client starts it with the
    /// defaults; its own settings are the app settings.
    /// </summary>
    public class HuxleyConfigurationSettings
    {
    }
}
