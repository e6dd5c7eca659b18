/*
 * On a fresh install only, runs the user-config synchroniser once per application version. It
 * records the run by setting a registry flag to 1, which the next run checks.
 */
using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.UI.Framework;
using VALNEVIK.Huxley.VersionIndependent.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class SynchronisePreviousUserConfigAction : PostInstallActionBase
    {
        private readonly LogDispatcher _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        private const string UserConfigFileSynchronised = "UserConfigFileSynchronised";
        private IUserConfigSynchroniser _userConfigSynchroniser;
        public SynchronisePreviousUserConfigAction(IUserConfigSynchroniser userConfigSynchroniser, IConfiguration configuration, IRegistry registry) : base(configuration, registry)
        {
            _userConfigSynchroniser = userConfigSynchroniser;
        }

        public override async Task Execute(bool isUpdate)
        {
            if (isUpdate)
            {
                return;
            }
            // A flag set by an earlier run for this version means the sync is skipped.
            if (GetValue(UserConfigFileSynchronised) == 1)
            {
                _logger.Information($"Skipping synchronise user.config from previous version");
                return;
            }
            // The flag is written only if Sync returns, including when it returns false. If Sync
            // throws, the flag stays unset and the continuation logs the fault. The continuation
            // also swallows the fault, so Execute completes without error.
            await Task.Run(() =>
            {
                _userConfigSynchroniser.Sync();
                SetValue(UserConfigFileSynchronised, 1);
            }).ContinueWith(t =>
            {
                if (t.IsFaulted && t.Exception != null)
                {
                    _logger.ErrorException($"An error occurred when trying to upgrade user.config", t.Exception);
                }
            });
        }
    }
}
