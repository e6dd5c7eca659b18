/*
 * Setup hook whose only work runs on install: it blocks until the retain-version service has
 * backed up the installed packages. The uninstall, update and obsolete hooks do nothing.
 */
using System;
using System.Threading.Tasks;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using ILogger = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class SetupBackupAction : ISetupAction
    {
        private readonly IRetainVersionService _retainVersionService;
        private readonly ILogger _logger;

        /// <summary>
        /// Uses the setup log dispatcher; the other constructor takes its logger from the caller.
        /// </summary>
        public SetupBackupAction(IRetainVersionService retainVersionService)
        {
            _retainVersionService = retainVersionService;
           _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public SetupBackupAction(IRetainVersionService retainVersionService, ILogger logger)
        {
            _retainVersionService = retainVersionService;
            _logger = logger;
        }

        public void Install(Version version)
        {
            try
            {
                Task backupHuxley = _retainVersionService.BackUpLatestHuxleyVersion();
                // Blocks the setup thread until the backup ends. A failure arrives as an
                // AggregateException and is caught below, so setup goes on.
                Task.WaitAll(backupHuxley);
                // Logged only after the backup finished without throwing.
                _logger.Information($"Backup latest huxley version {version} during first installation");
            }
            catch (Exception e)
            {
                 //we don't want to stop the Setup when anything fails due to old version back up.
                _logger.ErrorException($"Unable to backup latest huxley version {version} during first installation",e);
            }
        }

        public void UnInstall(Version version)
        {
            // Intentionally left empty.
        }

        public void Update(Version version)
        {
            // Intentionally left empty.
        }

        public void Obsolete(Version version)
        {
            // Intentionally left empty.
        }
    }
}
