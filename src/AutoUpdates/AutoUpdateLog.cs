/*
 * A plain property bag for one update-failure report. AutoUpdateExceptionBuilder derives from it
 * and fills the exception, incident and machine fields in its constructor. It adds UpdateLog in
 * BuildAutoUpdateLog, and the caller sets the rest.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// The report of an update failure: the exception, the client and machine it happened on,
    /// the open company file, and the recent update log lines.
    /// </summary>
    public class AutoUpdateLog
    {
        /// <summary>
        /// A new Guid per builder, so each report gets its own id.
        /// </summary>
        public Guid IncidentId { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Filled from exception.ToString(), so it holds the exception type and message as well as
        /// the trace; null, like Message, when the builder got no exception.
        /// </summary>
        public string StackTrace { get; set; }
        public string ApplicationVersion { get; set; }
        public string ApplicationFileVersion { get; set; }
        public bool IsAutoUpdateEnabled { get; set; }
        public Guid? DataFileGuid { get; set; }
        public ComplianceRegion ComplianceRegion { get; set; }
        public bool IsOnlineFile { get; set; }
        public string CFUsername { get; set; }
        public Guid CreationFileGuid { get; set; }
        public Guid? LoginSessionId { get; set; }
        public Guid? MyUserId { get; set; }
        public string OsVersion { get; set; }
        public bool Is64Bit { get; set; }
        /// <summary>
        /// The process working set at the moment the builder was constructed.
        /// </summary>
        public long ProcessMemoryUsedInByte { get; set; }
        /// <summary>
        /// Kilobytes as read from the MemTotal line of /proc/meminfo; 0 where that file or line is
        /// missing or does not parse.
        /// </summary>
        public long PhysicalMemoryCapacityInKbyte { get; set; }
        /// <summary>
        /// MemAvailable from /proc/meminfo times 1024, so in bytes unlike the capacity above: 2048
        /// kB gives 2097152; 0 where unreadable.
        /// </summary>
        public long PhysicalMemoryFreeInByte { get; set; }
        public DateTime ProcessStartTime { get; set; }
        public string AntiVirusInfo { get; set; }
        public string Language { get; set; }
        public bool IsNeutralCulture { get; set; }
        public string DateTimeFormat { get; set; }
        public string NumberFormatDecimalSeparator { get; set; }

        /// <summary>
        /// -1 when unknown.
        /// </summary>
        public long DriveFreeSpace { get; set; }

        public string InstallationPath { get; set; }
        public bool InstallationDirectorySecurityReadAccess { get; set; }
        public bool InstallationDirectorySecurityWriteAccess { get; set; }
        /// <summary>
        /// The in-memory update log lines, set only by BuildAutoUpdateLog and null until it is
        /// called.
        /// </summary>
        public List<string> UpdateLog { get; set; }
    }
}
