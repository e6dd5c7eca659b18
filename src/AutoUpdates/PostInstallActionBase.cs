/*
 * Base for post-install actions that keep small integer flags under a registry key for the running
 * application version. Subclasses implement Execute and call GetValue and SetValue to read and
 * write their flags. Both helpers rebuild the key path from the configured ApplicationVersion on
 * each call, and they log registry errors instead of throwing them.
 */
using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.Framework;
using VALNEVIK.Huxley.VersionIndependent.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public abstract class PostInstallActionBase : IPostInstallAction
    {
        private readonly IConfiguration _configuration;
        private readonly IRegistry _registry;
        private readonly LogDispatcher _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        public PostInstallActionBase(IConfiguration configuration, IRegistry registry)
        {
            _configuration = configuration;
            _registry = registry;
        }

        private string GetCurrentApplicationVersionRegistryKey()
        {
            return $@"Software\VALNEVIK\AccountRight Client\{_configuration.ApplicationVersion}";
        }

        /// <summary>
        /// Returns null when the key is missing or the read fails. This includes a stored value
        /// that is not an int, because the unboxing cast then throws and is caught. Callers cannot
        /// tell any of these cases apart from a flag that was never set.
        /// </summary>
        protected int? GetValue(string keyName)
        {
            var appRegistry = GetCurrentApplicationVersionRegistryKey();
            try
            {
                var registryKey = _registry.GetRegistrySubKey(appRegistry);
                return (int?)registryKey?.GetValue(keyName);
            }
            catch (Exception e)
            {
                _logger.ErrorException($"An error occurred while getting {appRegistry}\\{keyName}", e);
                return null;
            }
        }

        /// <summary>
        /// Creates the key if needed and writes the value. A failure is only logged, so the caller
        /// carries on as if the value had been saved.
        /// </summary>
        protected void SetValue(string keyName, int value)
        {
            var appRegistry = GetCurrentApplicationVersionRegistryKey();
            try
            {
                var registryKey = _registry.CreateSubKey(appRegistry);
                _logger.Information($"Setting key: {appRegistry}\\{keyName} Value: {value}");
                registryKey.SetValue(keyName, value);
            }
            catch (Exception e)
            {
                _logger.ErrorException($"An error occurred while setting {appRegistry}\\{keyName} Value: {value}", e);
            }
        }

        public abstract Task Execute(bool isUpdate);
    }
}
