/*
 * Shared names: the updater executable to launch and its uninstall registry key.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class HuxleyConstants
    {
        public const string HuxleyExecutableName = "Huxley.Application.exe";
        public const string AccountRightUnInstallerProductKey = "AccountRight";
    }
}
