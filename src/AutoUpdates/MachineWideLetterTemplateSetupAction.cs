using VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using System;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Copies the machine-wide (ProgramData) letter templates to the shared Letters directory
    /// during install.
    /// This ensures ProgramData templates are updated even when the app is not running.
    /// </summary>
    internal class MachineWideLetterTemplateSetupAction : IAdminSetupAction
    {
        private const string LettersFolder = "Letters";
        private const string LettersFileFilter = "*.dot";
        private const string LettersFileHashName = "LetterFiles.json";

        private readonly ITemplateFilesCopier _templateFilesCopier;
        private readonly ILogger _logger;

        public MachineWideLetterTemplateSetupAction(ITemplateFilesCopier templateFilesCopier)
        {
            _templateFilesCopier = templateFilesCopier;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetLogger("SquirrelSetup"));
        }

        /// <summary>
        /// Runs at setup time, not app launch, in the Admin context so the ProgramData copy is
        /// refreshed while the app is not running. The version is passed through to the copier.
        /// </summary>
        public void Install(Version version)
        {
            _logger.Information("OnAdminInstall - copying machine-wide letter templates.");
            // The folder, filter and hash file name match LetterTemplateAction, so both paths
            // track the same LetterFiles.json name.
            _templateFilesCopier.CopyFiles(LettersFolder, LettersFileFilter, LettersFileHashName, AppContextType.AllUsers, version);
        }

        public void UnInstall(Version version)
        {
            // ProgramData templates are shared - don't remove them during uninstall
        }
    }
}
