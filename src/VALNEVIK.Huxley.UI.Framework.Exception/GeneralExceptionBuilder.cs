/*
 * Puts together one error report. The caller sets fields with the With methods in any order, then
 * Build stamps an incident id, reads facts about the machine and returns the report. The builder
 * keeps a single GeneralException, so every Build returns that same object. A second Build
 * replaces the incident id and may add the drive note again, and a With call made after Build
 * changes a report that has already been returned. Reads that fail become lines in BuildNotes
 * instead of exceptions, so the report can still be shown.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.UI.Framework.Exception
{
    /// <summary>
    /// Puts together the report of an error that ended the program; Build adds what it reads of
    /// the machine.
    /// </summary>
    public class GeneralExceptionBuilder
    {
        /// <summary>
        /// Used only by WithMachineId.
        /// </summary>
        private readonly PBKDF2Hash _hash;
        private readonly MacAddress _macAddress;
        /// <summary>
        /// Made together with the builder and shared by every With method and by Build.
        /// </summary>
        private readonly GeneralException _report = new GeneralException();

        public GeneralExceptionBuilder(PBKDF2Hash hash, MacAddress macAddress)
        {
            _hash = hash;
            _macAddress = macAddress;
        }

        public void WithEmailRecipient(string emailRecipient) => _report.EmailRecipient = emailRecipient;

        public void WithApplicationVersion(string version) => _report.ApplicationVersion = version;

        public void WithApplicationFileVersion(string fileVersion) => _report.ApplicationFileVersion = fileVersion;

        /// <summary>
        /// Stored as the enum member's name.
        /// </summary>
        public void WithComplianceRegion(ComplianceRegion complianceRegion) => _report.ComplianceRegion = complianceRegion.ToString();

        public void WithOnlineInformation(bool isOnline) => _report.IsOnline = isOnline;

        public void WithLoginSessionId(Guid? loginSessionId) => _report.LoginSessionId = loginSessionId;

        /// <summary>The machine is known by a hash of its MAC address, never the address itself.</summary>
        public void WithMachineId() => _report.MachineId = _hash.Hash(_macAddress.Get());

        public void WithUserName(string userName) => _report.UserName = userName;

        public void WithMyUserId(Guid? myUserId) => _report.MyUserId = myUserId;

        public void WithDataFileGuid(Guid? dataFileGuid) => _report.DataFileGuid = dataFileGuid;

        /// <summary>
        /// Only the exception's message is kept, not its stack, and it is added to BuildNotes while
        /// DataFileGuid stays as it was.
        /// </summary>
        public void WithFailureMessageWhileDataFileGuid(System.Exception exception) => AddNote("Data file GUID could not be read: " + exception.Message);

        public void WithCreationFileId(Guid creationFileId) => _report.CreationFileId = creationFileId;

        public void WithFailureMessageWhileFetchingCreationFileId(System.Exception exception) => AddNote("Creation file id could not be read: " + exception.Message);

        public void WithMessage(string message) => _report.Message = message;

        public void WithCode(string code) => _report.Code = code;

        public void WithStackTrace(string stackTrace) => _report.StackTrace = stackTrace;

        public GeneralException Build()
        {
            // A new id on each Build, so two Build calls give the same report two different
            // incidents.
            _report.IncidentId = Guid.NewGuid();
            // GetEntryAssembly can return null, for example when the code runs from an unmanaged
            // host; the null-conditional operator then leaves Module null.
            _report.Module = Assembly.GetEntryAssembly()?.GetName().Name;
            _report.OSVersion = Environment.OSVersion.ToString();
            _report.Is64Bit = Environment.Is64BitOperatingSystem;
            _report.MachineCultureInfo = CultureInfo.CurrentCulture.Name;
            _report.InstallationPath = AppDomain.CurrentDomain.BaseDirectory;
            // The Process object is disposed as soon as its working set, in bytes, has been read.
            using (var process = Process.GetCurrentProcess())
            {
                _report.ProcessMemoryUsed = process.WorkingSet64;
            }

            try
            {
                // Uses the root of the install folder, for example "C:\" for "C:\Program
                // Files\App\". A root that DriveInfo rejects throws ArgumentException, which is
                // caught below.
                _report.DriveFreeSpace = new DriveInfo(Path.GetPathRoot(_report.InstallationPath)).AvailableFreeSpace;
            }
            catch (System.Exception ex) when (ex is ArgumentException || ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only these three exception types become notes; any other exception leaves Build.
                AddNote("Drive free space could not be read: " + ex.Message);
            }

            return _report;
        }

        private void AddNote(string note)
        {
            // Notes are joined by newlines, so a first note "A" and a second note "B" give "A", a
            // newline, then "B".
            _report.BuildNotes = string.IsNullOrEmpty(_report.BuildNotes) ? note : _report.BuildNotes + Environment.NewLine + note;
        }
    }
}
