/*
 * Keeps the incident ids of updater crashes that had no data file guid in a text file, one GUID
 * per line, in the global roaming app folder. Once the guid is known, each stored id is logged
 * together with it. PersistExceptionIncidentId appends to the file.
 * EnrichExceptionWithCompanyFileId reads every non-blank line, deletes the file, then logs. Both
 * lock on the same constant string, so within one process a read-and-delete cannot interleave with
 * an append.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Persist the AutoUpdate exception incident ids to file and later log them
    /// together with the data file guid
    /// </summary>
    internal class AutoUpdateExceptionDelayedEnricher
    {   
        private readonly IAppFolderAbstraction _folderAbstraction;
        private readonly IFileSystem _fileSystem;
        private const string IncidentIdFile = "ReportableIncidentIds.txt";
        private readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        public AutoUpdateExceptionDelayedEnricher(IAppFolderAbstraction folderAbstraction, IFileSystem fileSystem)
        {
            _folderAbstraction = folderAbstraction;
            _fileSystem = fileSystem;
        }

        public void PersistExceptionIncidentId(Guid incidentId)
        {
            var path = Path.Combine(_folderAbstraction.GetAppFolderPath(AppFolderType.Roaming, AppContextType.Global), IncidentIdFile);
            _logger.Information($"Persisting AutoUpdate exception incident id {incidentId} to file {path}");
            lock (IncidentIdFile)
            {
                using (var file = _fileSystem.OpenTextFileForAppend(path))
                {
                    file.WriteLine(incidentId);
                }
            }
        }

        public void EnrichExceptionWithCompanyFileId(Guid dataFileGuid)
        {
            var path = Path.Combine(_folderAbstraction.GetAppFolderPath(AppFolderType.Roaming, AppContextType.Global), IncidentIdFile);
            // No file means no pending ids, so the method returns without logging anything.
            if (!_fileSystem.FileExists(path))
            {
                return;
            }

            _logger.Information("Enriching AutoUpdate exception incident id file " + path);
            var incidents = new List<string>();
            lock (IncidentIdFile)
            {
                try
                {
                    using (var guids = new StreamReader(_fileSystem.OpenFile(path)))
                    {
                        while (!guids.EndOfStream)
                        {
                            var id = guids.ReadLine();
                            if (!string.IsNullOrEmpty(id))
                            {
                                incidents.Add(id);
                            }
                        }
                    }

                    // The file is deleted only after a full read. If reading or deleting throws,
                    // the error is logged and the file stays, so its ids are read again on the
                    // next call.
                    _fileSystem.DeleteFile(path);
                }
                catch (Exception ex)
                {
                    _logger.LogException(LogLevel.Error, "Error processing the auto update exception incident ids", ex);
                }
            }

            // Ids read before any failure are still logged, and this happens outside the lock.
            foreach (var incident in incidents)
            {
                _logger.Information($"Crash Log Enricher: Enriching incident id {incident} with data file guid {dataFileGuid}");
            }
        }
    }
}
