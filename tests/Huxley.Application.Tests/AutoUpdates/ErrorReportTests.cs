/*
 * Checks that handling an update exception while no company file is open logs an error tagged as
 * an auto-update crash log and saves its incident id to a roaming-folder text file. It then checks
 * that the delayed enricher logs that id with a data file guid and deletes the file. The handler
 * and enricher share state only through that file, so the enricher must run after the handler.
 */
using System;
using System.IO;
using System.Linq;
using NLog.Targets;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class ErrorReportTests : AutoUpdateTests
    {
        [Fact]
        public void AnUpdateErrorIsLoggedAsAnAutoUpdateCrashLogAndItsIncidentIdKeptForEnrichment()
        {
            // The layout joins level, log type, incident id and message with bars, so after the
            // split on '|' index 2 is the incident id and index 3 the message.
            var log = new MemoryTarget { Name = nameof(ErrorReportTests), Layout = "${level}|${event-properties:item=log_type}|${event-properties:item=incident_id}|${message}" };
            NLog.LogManager.Configuration.AddRuleForAllLevels(log);
            NLog.LogManager.ReconfigExistingLoggers();
            var folders = new FolderAbstraction(Path.Combine(Root, "folders"));
            try
            {
                new AutoUpdateExceptionHandler(new NoCompanyFileOpen(), new FileSystem(), folders).Handle(new IOException("There is not enough space on the disk."));

                var report = log.Logs.Single(l => l.StartsWith("Error|AutoUpdateCrashLog|")).Split('|');
                Assert.Contains("Begin to handle Auto update exception", report[3]);
                var incidentIds = Path.Combine(folders.GetAppFolderPath(AppFolderType.Roaming, AppContextType.Global), "ReportableIncidentIds.txt");
                Assert.Equal(report[2], File.ReadAllText(incidentIds).Trim());

                var dataFileGuid = Guid.NewGuid();
                new AutoUpdateExceptionDelayedEnricher(folders, new FileSystem()).EnrichExceptionWithCompanyFileId(dataFileGuid);

                Assert.False(File.Exists(incidentIds));
                Assert.Contains(log.Logs, l => l.Contains($"Enriching incident id {report[2]} with data file guid {dataFileGuid}"));
            }
            finally
            {
                // Removing the target in finally keeps this in-memory log from collecting later
                // tests' events even when an assertion fails.
                NLog.LogManager.Configuration.RemoveTarget(log.Name);
                NLog.LogManager.ReconfigExistingLoggers();
            }
        }

        private class NoCompanyFileOpen : IApplicationContextProvider
        {
            public IUIContext GetApplicationContext() => null;
        }
    }
}
