using VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using System;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Copies the machine-wide (ProgramData) report spreadsheet templates to the shared Reports\Spreadsheet directory
    /// during install.
    /// This ensures ProgramData templates are updated even when the app is not running.
    /// </summary>
    internal class MachineWideReportTemplateSetupAction : IAdminSetupAction
    {
        private const string ReportsFolder = @"Reports\Spreadsheet";
        private const string ReportFileFilter = "*.xlt";
        private const string ReportFileHashName = "ReportFiles.json";

        private readonly ITemplateFilesCopier _templateFilesCopier;
        private readonly ILogger _logger;

        public MachineWideReportTemplateSetupAction(ITemplateFilesCopier templateFilesCopier)
        {
            _templateFilesCopier = templateFilesCopier;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetLogger("SquirrelSetup"));
        }

        /// <summary>
        /// Runs at setup time, not app launch, in the Admin context so the ProgramData copy is
        /// refreshed while the app is not running.
        /// </summary>
        public void Install(Version version)
        {
            _logger.Information("OnAdminInstall - copying machine-wide report spreadsheet templates.");
            // The folder, filter and hash file name match ReportTemplateAction, so both share the
            // ReportFiles.json name.
            _templateFilesCopier.CopyFiles(ReportsFolder, ReportFileFilter, ReportFileHashName, AppContextType.AllUsers, version);
        }

        public void UnInstall(Version version)
        {
            // ProgramData templates are shared - don't remove them during uninstall
        }
    }
}
