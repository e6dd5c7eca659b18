/*
 * Admin-install step that reuses SetupRegistryAction but points it at HKEY_LOCAL_MACHINE instead
 * of an injected registry. A new action over a new wrapper is built for each call, and the success
 * line is logged only if that call did not throw.
 */
using System;
using Microsoft.Win32;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Admin setup hook that writes the <see cref="SetupRegistryAction"/> install metadata
    /// into HKEY_LOCAL_MACHINE.
    /// </summary>
    internal class MachineWideRegistrySetupAction : IAdminSetupAction
    {
        private readonly IConfiguration _configuration;
        private readonly IRetryAction _retryAction;
        private readonly IValnevikInstallationLocationAbstraction _valnevikInstallationLocationAbstraction;
        private readonly ILogger _logger;

        public MachineWideRegistrySetupAction(
            IConfiguration configuration,
            IRetryAction retryAction,
            IValnevikInstallationLocationAbstraction valnevikInstallationLocationAbstraction)
        {
            _configuration = configuration;
            _retryAction = retryAction;
            _valnevikInstallationLocationAbstraction = valnevikInstallationLocationAbstraction;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public void Install(Version version)
        {
            // SetupRegistryAction rethrows its final failure, so on error this log line is skipped
            // and the exception reaches the caller.
            CreateHklmRegistrySetupAction().Install(version);
            _logger.Information("OnAdminInstall - registered machine-wide client metadata under HKLM.");
        }

        public void UnInstall(Version version)
        {
            CreateHklmRegistrySetupAction().UnInstall(version);
            _logger.Information("OnAdminUninstall - removed machine-wide client metadata under HKLM.");
        }

        /// <summary>
        /// The wrapper wraps the LocalMachine root, so the application key path resolves under
        /// HKLM.
        /// </summary>
        private SetupRegistryAction CreateHklmRegistrySetupAction()
        {
            return new SetupRegistryAction(
                new Registry(Microsoft.Win32.Registry.LocalMachine),
                _configuration,
                _retryAction,
                _valnevikInstallationLocationAbstraction);
        }
    }
}
