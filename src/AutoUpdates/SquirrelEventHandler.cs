/*
 * Routes installer lifecycle callbacks through one helper, Run, which logs the event and version
 * and then calls the matching method on each action. Install, update, obsolete and uninstall use
 * the ISetupAction list; the two admin events use the IAdminSetupAction list. OnFirstRun only logs
 * and runs no action.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Hands each installer event to every setup action (per-user events) or admin setup action
    /// (machine-wide events), in the order they are registered. A failing action is logged and
    /// the rest still run.
    /// </summary>
    internal class SquirrelEventHandler : ISquirrelEventHandler
    {
        private readonly IEnumerable<ISetupAction> _setupActions;
        private readonly IEnumerable<IAdminSetupAction> _adminSetupActions;
        private readonly ILogger _logger;

        public SquirrelEventHandler(IEnumerable<ISetupAction> setupActions, IEnumerable<IAdminSetupAction> adminSetupActions)
        {
            _setupActions = setupActions;
            _adminSetupActions = adminSetupActions;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public void OnInitialInstall(Version version) => Run(_setupActions, a => a.Install(version), nameof(OnInitialInstall), version);

        public void OnAppUpdate(Version version) => Run(_setupActions, a => a.Update(version), nameof(OnAppUpdate), version);

        /// <summary>
        /// Obsolete goes to the per-user actions, not to the admin ones.
        /// </summary>
        public void OnAppObsoleted(Version version) => Run(_setupActions, a => a.Obsolete(version), nameof(OnAppObsoleted), version);

        public void OnAppUninstall(Version version) => Run(_setupActions, a => a.UnInstall(version), nameof(OnAppUninstall), version);

        public void OnFirstRun()
        {
            _logger.Information("OnFirstRun - first start after install");
        }

        public void OnAdminInstall(Version version) => Run(_adminSetupActions, a => a.Install(version), nameof(OnAdminInstall), version);

        public void OnAdminUninstall(Version version) => Run(_adminSetupActions, a => a.UnInstall(version), nameof(OnAdminUninstall), version);

        /// <summary>
        /// T is the action type, so one loop serves both lists; handle picks the method to call,
        /// for example a =&gt; a.Update(version).
        /// </summary>
        private void Run<T>(IEnumerable<T> actions, Action<T> handle, string eventName, Version version)
        {
            _logger.Information($"{eventName} - version {version}");
            // An empty list logs only the event line.
            foreach (var action in actions)
            {
                try
                {
                    handle(action);
                }
                catch (Exception e)
                {
                    // The message carries the event name and the action's runtime type name.
                    // Because every exception is caught here, the event method returns normally
                    // even when all actions fail.
                    _logger.ErrorException($"{eventName} - {action.GetType().Name} failed for version {version}", e);
                }
            }
        }
    }
}
