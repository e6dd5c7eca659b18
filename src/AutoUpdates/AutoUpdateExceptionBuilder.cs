using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Collects the report of an update failure. It fills in the exception, incident id, machine
    /// and process details itself; the caller sets the rest. BuildAutoUpdateLog adds the update
    /// log lines kept in memory, which it takes from the buffer.
    /// </summary>
    public class AutoUpdateExceptionBuilder : AutoUpdateLog, IAutoUpdateExceptionBuilder
    {
        private const string MemoryInfoFile = "/proc/meminfo";

        public AutoUpdateExceptionBuilder(Exception exception)
        {
            IncidentId = Guid.NewGuid();
            Message = exception?.Message;
            StackTrace = exception?.ToString();
            OsVersion = Environment.OSVersion.VersionString;
            Is64Bit = Environment.Is64BitOperatingSystem;

            using (var process = Process.GetCurrentProcess())
            {
                ProcessMemoryUsedInByte = process.WorkingSet64;
                ProcessStartTime = process.StartTime;
            }

            PhysicalMemoryCapacityInKbyte = ReadMemoryInfoInKbyte("MemTotal:");
            PhysicalMemoryFreeInByte = ReadMemoryInfoInKbyte("MemAvailable:") * 1024;
        }

        public AutoUpdateLog BuildAutoUpdateLog()
        {
            UpdateLog = MemoryLogger.GetMemoryLogger().GetAllLogs();
            return this;
        }

        /// <summary>
        /// 0 where the machine does not report its memory this way.
        /// </summary>
        private static long ReadMemoryInfoInKbyte(string field)
        {
            if (!File.Exists(MemoryInfoFile))
            {
                return 0;
            }

            var line = File.ReadLines(MemoryInfoFile).FirstOrDefault(l => l.StartsWith(field));
            return line != null && long.TryParse(line.Substring(field.Length).Trim().Split(' ')[0], out var value) ? value : 0;
        }
    }
}
