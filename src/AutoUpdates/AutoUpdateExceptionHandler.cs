/*
 * Turns an exception raised during auto update into a structured crash log entry. Handle skips
 * null and excluded exceptions, then gathers application, user, culture, disk and install-folder
 * facts through GenerateCommonAutoUpdateExceptionInfo. It logs them once as JSON inside the
 * message and once as a flat string dictionary of context properties. When no data file guid is
 * known, it passes the incident id to the delayed enricher. Failures inside that work are logged
 * and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using VALNEVIK.Huxley.Application.Logging;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Newtonsoft.Json;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class AutoUpdateExceptionHandler : IAutoUpdateExceptionHandler
    {
        private readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());
        private readonly IFileSystem _filesystem;
        private readonly IAppFolderAbstraction _folderAbstraction;
        private readonly IApplicationContextProvider _applicationContextProvider;

        public AutoUpdateExceptionHandler(
            IApplicationContextProvider contextProvider,
            IFileSystem filesystem,
            IAppFolderAbstraction folderAbstraction)
        {
            _applicationContextProvider = contextProvider;
            _filesystem = filesystem;
            _folderAbstraction = folderAbstraction;
        }

        /// <summary>
        /// Null and excluded exceptions return before anything is logged, so they leave no entry at
        /// all.
        /// </summary>
        public void Handle(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            if (ExcludedExceptions.IsExcludedException(exception))
            {
                return;
            }
            
            Logger?.Information("Begin to handle Auto update exception");

            try
            {
                var builderException = GenerateCommonAutoUpdateExceptionInfo(exception);
                // The builder's log object is serialised with Json.NET into the message text, and
                // the same builder feeds the context dictionary, so both describe one incident.
                var exceptionMessage = JsonConvert.SerializeObject(builderException.BuildAutoUpdateLog());

                var crashContext = BuildCrashContextProperties(builderException);
                Logger?.ErrorException(
                    $"auto update crashed: {exceptionMessage}",
                    exception,
                    crashContext);

                // Null and Guid.Empty are both treated as unknown; a known guid needs no stored
                // entry.
                if (builderException.DataFileGuid == null ||
                    builderException.DataFileGuid == Guid.Empty)
                {
                    // if we don't know the data file guid, then we delay enriching the exception until the auto update has been completed
                    var enricher = new AutoUpdateExceptionDelayedEnricher(_folderAbstraction, _filesystem);
                    enricher.PersistExceptionIncidentId(builderException.IncidentId);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or logging the report ends here; it is logged and not
                // rethrown to the caller.
                Logger?.Error("Failed to build general exception");
                Logger?.ErrorException(ex);
            }
        }

        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Legacy code not refactored at time of static analysis upgrade.")]
        public AutoUpdateExceptionBuilder GenerateCommonAutoUpdateExceptionInfo(Exception exception)
        {
            // The context can be null, for example without a controller. Every later read guards
            // against that except CreationFileId, which relies on the catch below.
            var applicationContext = _applicationContextProvider.GetApplicationContext();
            var generateCommonAutoUpdateExceptionInfo = new AutoUpdateExceptionBuilder(exception);
            generateCommonAutoUpdateExceptionInfo.ApplicationVersion = Program.ApplicationVersion.ToString();
            generateCommonAutoUpdateExceptionInfo.ApplicationFileVersion = Program.ApplicationFileVersion.ToString();
            generateCommonAutoUpdateExceptionInfo.IsAutoUpdateEnabled = Configuration.Instance.IsAutoUpdateEnabled;
            // Without a licence, DataFileGuid keeps its default, which Handle reads as unknown.
            if (applicationContext?.CompanyLicence != null)
            {
                generateCommonAutoUpdateExceptionInfo.DataFileGuid = applicationContext.CompanyLicence.DataFileGuid;
            }
            
            if (applicationContext != null)
            {
                generateCommonAutoUpdateExceptionInfo.ComplianceRegion = applicationContext.ComplianceRegion;
            }
            
            if (applicationContext != null)
            {
                generateCommonAutoUpdateExceptionInfo.IsOnlineFile = applicationContext.IsOnlineFile;
            }
            
            if (applicationContext?.CurrentUser != null)
            {
                generateCommonAutoUpdateExceptionInfo.CFUsername = applicationContext.CurrentUser.UserName;
            }

            try
            {
                // With a null context this access throws, and the empty catch leaves
                // CreationFileGuid at its default; an exception from CreationFileId itself is
                // ignored the same way.
                generateCommonAutoUpdateExceptionInfo.CreationFileGuid = applicationContext.CreationFileId;
            }
            catch
            {
                // if creation file id missing do nothing
            }

            if (applicationContext != null)
            {
                generateCommonAutoUpdateExceptionInfo.LoginSessionId = applicationContext.LoginSessionId;
            }

            if (applicationContext?.CloudContext != null)
            {
                generateCommonAutoUpdateExceptionInfo.MyUserId = applicationContext.CloudContext.MyUserId;
            }

            // Code holds the exception's full type name, for example System.IO.IOException.
            generateCommonAutoUpdateExceptionInfo.Code = exception?.GetType().ToString();
            // This runs the WMI query on every report; a failure comes back as a text message, not
            // an exception.
            generateCommonAutoUpdateExceptionInfo.AntiVirusInfo = AntiVirusInfoProvider.GetAntiVirus();
            // For an en-US culture on an English system this gives "English (United States) -
            // (en-US)".
            generateCommonAutoUpdateExceptionInfo.Language = CultureInfo.CurrentCulture.DisplayName + " - (" + CultureInfo.CurrentCulture.Name + ")";
            generateCommonAutoUpdateExceptionInfo.IsNeutralCulture = CultureInfo.CurrentCulture.IsNeutralCulture;
            // The short date and short time patterns joined by a space, for example "M/d/yyyy h:mm
            // tt" for en-US.
            generateCommonAutoUpdateExceptionInfo.DateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat
                                                                       .ShortDatePattern
                                                                   + " "
                                                                   + CultureInfo.CurrentCulture.DateTimeFormat
                                                                       .ShortTimePattern;
            // The separator is wrapped in parentheses, giving "(.)" for en-US and "(,)" for de-DE,
            // so a space separator still shows in the log.
            generateCommonAutoUpdateExceptionInfo.NumberFormatDecimalSeparator = "("
                                                                                 + CultureInfo.CurrentCulture
                                                                                     .NumberFormat.NumberDecimalSeparator
                                                                                 + ")";
            try
            {
                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                generateCommonAutoUpdateExceptionInfo.DriveFreeSpace = _filesystem.GetDriveFreeSpace(baseDirectory);
            }
            catch (Exception ex)
            {
                Logger?.ErrorException("Failed to get drive free space", ex);
                // -1 records that free space could not be read, and it is sent as is under
                // drive_free_space_bytes.
                generateCommonAutoUpdateExceptionInfo.DriveFreeSpace = -1;
            }

            try
            {
                var windowsIdentity = WindowsIdentity.GetCurrent();
                // Access is checked on the parent of the application's base directory, which is
                // null when the base is a drive root. Read and write rights are checked for the
                // current Windows identity.
                var installationDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent?.FullName;
                var securityInfo = new InstallationDirectorySecurityInfo(_filesystem, installationDirectory, windowsIdentity);
                generateCommonAutoUpdateExceptionInfo.InstallationPath = securityInfo.GetMaskedInstallationDirectory(Environment.UserName);
                generateCommonAutoUpdateExceptionInfo.InstallationDirectorySecurityReadAccess = securityInfo.CanRead();
                generateCommonAutoUpdateExceptionInfo.InstallationDirectorySecurityWriteAccess = securityInfo.CanWrite();
            }
            catch (Exception ex)
            {
                Logger?.ErrorException("Failed to get installation directory security settings", ex);
                generateCommonAutoUpdateExceptionInfo.ApplicationVersion =
                    "Unable to acquire installation directory security settings for current user";
            }

            return generateCommonAutoUpdateExceptionInfo;
        }

        /// <summary>
        /// Flattens the builder into string properties for the crash logger. Fifteen keys are
        /// always written, and null strings among the first ten are sent as empty. Six optional
        /// keys are added only when set. For example, an empty CreationFileGuid and a blank
        /// AntiVirusInfo leave out creation_file_guid and anti_virus_info, while the access flags,
        /// the process start time and log_type are always present.
        /// </summary>
        internal static IDictionary<string, string> BuildCrashContextProperties(AutoUpdateExceptionBuilder builder)
        {
            var context = new Dictionary<string, string>
            {
                { "incident_id", builder.IncidentId.ToString() },
                { "cf_username", builder.CFUsername ?? string.Empty },
                { "code", builder.Code ?? string.Empty },
                { "is_auto_update_enabled", builder.IsAutoUpdateEnabled.ToString() },
                { "os_version", builder.OsVersion ?? string.Empty },
                { "is_64_bit", builder.Is64Bit.ToString() },
                { "process_memory_used_bytes", builder.ProcessMemoryUsedInByte.ToString() },
                { "physical_memory_capacity_kb", builder.PhysicalMemoryCapacityInKbyte.ToString() },
                { "physical_memory_free_bytes", builder.PhysicalMemoryFreeInByte.ToString() },
                { "drive_free_space_bytes", builder.DriveFreeSpace.ToString() }
            };

            if (builder.CreationFileGuid != Guid.Empty)
            {
                context["creation_file_guid"] = builder.CreationFileGuid.ToString();
            }

            // A blank path, such as after the security lookup failed, is left out instead of being
            // sent as empty.
            if (!string.IsNullOrWhiteSpace(builder.InstallationPath))
            {
                context["installation_path"] = builder.InstallationPath;
            }

            context["installation_directory_security_read_access"] = builder.InstallationDirectorySecurityReadAccess.ToString();
            context["installation_directory_security_write_access"] = builder.InstallationDirectorySecurityWriteAccess.ToString();
            context["process_start_time"] = builder.ProcessStartTime.ToString();
            context["is_neutral_culture"] = builder.IsNeutralCulture.ToString();

            if (!string.IsNullOrWhiteSpace(builder.AntiVirusInfo))
            {
                context["anti_virus_info"] = builder.AntiVirusInfo;
            }

            if (!string.IsNullOrWhiteSpace(builder.Language))
            {
                context["language"] = builder.Language;
            }

            if (!string.IsNullOrWhiteSpace(builder.DateTimeFormat))
            {
                context["date_time_format"] = builder.DateTimeFormat;
            }

            if (!string.IsNullOrWhiteSpace(builder.NumberFormatDecimalSeparator))
            {
                context["number_format_decimal_separator"] = builder.NumberFormatDecimalSeparator;
            }

            context["log_type"] = CrashLogType.AutoUpdateCrashLog.ToString();

            return context;
        }
    }
}
