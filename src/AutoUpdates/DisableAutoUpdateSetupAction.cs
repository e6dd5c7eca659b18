/*
 * Admin-install step that finds the running executable and sets an app setting in that
 * executable's own configuration file. Failures are logged and swallowed so the installation
 * carries on.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Admin setup hook that disables auto-update in the installed executable's configuration
    /// by writing <c>&lt;add key="AutoUpdateEnabled" value="false" /&gt;</c>.
    /// </summary>
    internal class DisableAutoUpdateSetupAction : IAdminSetupAction
    {
        private readonly ILogger _logger;

        public DisableAutoUpdateSetupAction()
        {
            _logger = new LogDispatcher(
                MemoryLogger.GetMemoryLogger(),
                LogManager.GetLogger("SquirrelSetup"));
        }

        public void Install(Version version)
        {
            // The null-conditional operator turns a missing entry assembly into a null path, which
            // the next check handles.
            string exePath = System.Reflection.Assembly.GetEntryAssembly()?.Location;
            // With no path to work from, nothing is written; the problem is only logged.
            if (string.IsNullOrEmpty(exePath))
            {
                _logger.Error(
                    "OnAdminInstall - could not resolve entry assembly location; auto-update was not disabled.");
                return;
            }

            DisableAutoUpdateForInstalledExe(exePath);
        }

        /// <summary>
        /// Nothing is written back on uninstall.
        /// </summary>
        public void UnInstall(Version version)
        {
        }

        /// <summary>
        /// Internal and path-based, so any executable path can be passed directly without going
        /// through the entry assembly lookup.
        /// </summary>
        internal void DisableAutoUpdateForInstalledExe(string exePath)
        {
            try
            {
                ConfigurationHelper.SetAppSettingsToSpecifiedExeConfiguration(
                    exePath,
                    new[]
                    {
                        new KeyValuePair<string, string>("AutoUpdateEnabled", "false")
                    });

                _logger.Information("OnAdminInstall - auto-update disabled in configuration for " + exePath);
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so Install returns normally even when
                // the setting was not written.
                _logger.ErrorException("OnAdminInstall - failed to disable auto-update", exception);
            }
        }
    }
}
