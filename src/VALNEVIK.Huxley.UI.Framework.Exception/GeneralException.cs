/*
 * Holds the facts of an error that ended the program. GeneralExceptionBuilder fills it in and
 * GeneralExceptionHandler reads it: the dialog shows Message and IncidentId, and when the user
 * chooses to email it, VerboseErrorMessage becomes the mail body. The properties are plain
 * settable values with no checks, and VerboseErrorMessage prints only some of them.
 */
using System;
using System.Text;

namespace VALNEVIK.Huxley.UI.Framework.Exception
{
    /// <summary>
    /// The report of an error that ended the program: what happened, to whom, and on what machine.
    /// </summary>
    public class GeneralException
    {
        /// <summary>
        /// Stays Guid.Empty until GeneralExceptionBuilder.Build gives it a new value.
        /// </summary>
        public Guid IncidentId { get; set; }

        public string EmailRecipient { get; set; }

        public string ApplicationVersion { get; set; }

        public string ApplicationFileVersion { get; set; }

        public string ComplianceRegion { get; set; }

        public bool IsOnline { get; set; }

        /// <summary>
        /// Nullable so that a report can be made when no login session, user or data file is known.
        /// </summary>
        public Guid? LoginSessionId { get; set; }

        public string MachineId { get; set; }

        public string UserName { get; set; }

        public Guid? MyUserId { get; set; }

        public Guid? DataFileGuid { get; set; }

        /// <summary>
        /// Not nullable, so a failed read leaves it Guid.Empty, and the builder records the reason
        /// in BuildNotes instead.
        /// </summary>
        public Guid CreationFileId { get; set; }

        public string Message { get; set; }

        public string Code { get; set; }

        public string StackTrace { get; set; }

        public string Module { get; set; }

        public string OSVersion { get; set; }

        public bool Is64Bit { get; set; }

        public long ProcessMemoryUsed { get; set; }

        public long PhysicalMemoryCapacity { get; set; }

        public long PhysicalMemoryFree { get; set; }

        public long DriveFreeSpace { get; set; }

        public string InstallationPath { get; set; }

        public string AntiVirusInfo { get; set; }

        public string MachineCultureInfo { get; set; }

        public string InstallationDirectorySecuritySettings { get; set; }

        public bool IsFromRptFile { get; set; }

        /// <summary>Notes made while the report was put together, such as a value that could not be read.</summary>
        public string BuildNotes { get; set; }

        /// <summary>The whole report as text, one field a line.</summary>
        public string VerboseErrorMessage()
        {
            // The lines come in a fixed order. A null string concatenates as empty, so a missing
            // value leaves its label with nothing after it.
            var text = new StringBuilder();
            text.AppendLine("Incident: " + IncidentId);
            text.AppendLine("Code: " + Code);
            text.AppendLine("Message: " + Message);
            // The file version follows the version in brackets, on the same line.
            text.AppendLine("Version: " + ApplicationVersion + " (" + ApplicationFileVersion + ")");
            text.AppendLine("Region: " + ComplianceRegion + ", online: " + IsOnline);
            text.AppendLine("Module: " + Module + ", OS: " + OSVersion + ", 64-bit: " + Is64Bit);
            // A line of notes appears only when at least one note was added.
            if (!string.IsNullOrEmpty(BuildNotes))
            {
                text.AppendLine(BuildNotes);
            }

            // Append rather than AppendLine, so the stack trace ends the text with no trailing
            // newline. A null trace adds nothing.
            text.Append(StackTrace);
            return text.ToString();
        }
    }
}
