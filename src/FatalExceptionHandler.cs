/*
 * Turns an unhandled error object into a crash response for the user and a record in the log.
 * Handle first looks down the inner-exception chain for a DecoratorAbortException, which is only
 * logged. A communication failure is logged and offered as a try-again-or-close alert, and
 * anything else goes to HandleGeneralException. There, BuildExceptionMessage fills a
 * GeneralExceptionBuilder with version, user, session and file details, plus a message, code and
 * stack trace chosen by the error's type; the built report is logged with the key/value pairs from
 * BuildCrashContextProperties and shown in a dialog. If handling itself throws,
 * LogErrorAndExitApplication shows a plain message box and ends the process.
 */
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.Application.Logging;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Controllers.Helpers;
using VALNEVIK.Huxley.UI.Decorators.Exceptions;
using VALNEVIK.Huxley.UI.Framework.Exception;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using ProductionStackTrace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HuxleyApplicationException = VALNEVIK.Huxley.API.HuxleyApplicationException;

namespace VALNEVIK.Huxley.Application
{
    public class FatalExceptionHandler
    {
        /// <summary>
        /// Handlers are created per event, so the logger lives at class level and is shared by
        /// every instance and every static helper.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// One key serves two roles: it is the entry TryGetArlCallTraceId looks up in each
        /// Exception.Data dictionary, and the property name BuildCrashContextProperties writes the
        /// found value under.
        /// </summary>
        internal const string ArlCallTraceIdPropertyName = "arl_call_trace_id";

        /// <summary>
        /// Returns to the caller after the abort-exception log, after OK on the communication
        /// alert, or after the general dialog closes. Any exception raised while handling,
        /// including one from obtaining the parent context, goes to LogErrorAndExitApplication,
        /// which ends the process.
        /// </summary>
        public void Handle(object exceptionObject, CSMDIParentController controller, Version applicationVersion, Version applicationFileVersion, ComplianceRegion complianceRegion, bool hasDefaultEmailAddress)
        {
            try
            {
                // The context is taken before branching because the general path reads user,
                // session, licence and emailing settings from it.
                var mdiParentContext = controller.GetNewMdiParentContext();
                var exception = exceptionObject as Exception;
                // The whole inner chain is searched, so an abort wrapped in another exception
                // still takes the first branch ahead of the communication check. A non-Exception
                // object casts to null and yields null.
                var exceptionDecoratorAbortException = GetExceptionDecoratorAbortException(exceptionObject as Exception);

                var communicationExceptionHandler = new CommunicationExceptionHandler();

                if (exceptionDecoratorAbortException != null)
                {
                    // Only the log entry is written; no dialog is shown and the process keeps
                    // running.
                    Logger.FatalException("Service method execution aborted - DecoratorAbortException.", exceptionDecoratorAbortException.InnerDecoratorAbortException);
                }
                else if (communicationExceptionHandler.IsCommunicationException(exception))
                {
                    Logger.Fatal(GetLoggerMessage(exception));

                    // The button texts are passed as try-again and close labels. A result other
                    // than OK ends the process below, while OK returns and lets the application
                    // carry on.
                    var result = MessageBoxAlert.Show(MessageBoxAlertType.Critical,
                                                      Languages.Application_CommunicationError,
                                                      Languages.Application_CommunicationError_Title,
                                                      MessageBoxAlertButtons.OkCancel,
                                                      Languages.MessageBoxAlert_TryAgain,
                                                      null,
                                                      Languages.MessageBoxAlert_Close,
                                                      Languages.Application_CommunicationError_Learn,
                                                      26,
                                                      65,
                                                      "connection_error.htm");

                    if (result != DialogResult.OK)
                    {
                        Environment.Exit(-1);
                    }
                }
                else
                {
                    // Fixed to true, so the general path from here always reaches the error
                    // dialog.
                    const bool optionToSendEmail = true;

                    HandleGeneralException(exceptionObject, applicationVersion, applicationFileVersion, complianceRegion, mdiParentContext, hasDefaultEmailAddress, optionToSendEmail);
                }
            }
            catch (Exception ex)
            {
                LogErrorAndExitApplication(ex);
            }
        }

        /// <summary>
        /// Builds, logs and shows the report for any error that is neither an abort nor a
        /// communication failure. The finally block makes sure the report is built and logged even
        /// when BuildExceptionMessage throws partway; the report then carries whatever fields were
        /// set before the failure.
        /// </summary>
        private void HandleGeneralException(object exceptionObject, Version applicationVersion, Version applicationFileVersion, ComplianceRegion complianceRegion, IUIContext mdiParentContext, bool hasDefaultEmailAddress, bool optionToSendEmail)
        {
            var exception = exceptionObject as Exception;
            // Created outside the try so that the finally block can still build from it.
            var generalExceptionBuilder = new GeneralExceptionBuilder(new PBKDF2Hash(), new MacAddress());

            var exceptionMessageBuildingFailed = false;
            try
            {
                exceptionMessageBuildingFailed = BuildExceptionMessage(exceptionObject, applicationVersion, applicationFileVersion, complianceRegion, mdiParentContext, exception, generalExceptionBuilder);
            }
            catch (Exception ex)
            {
                Logger.FatalException("An exception has been occurred to build the exception message in Program.HandleGeneralException", ex);
                // A failed build still forces the dialog below.
                exceptionMessageBuildingFailed = true;
            }
            finally
            {
                var generalException = generalExceptionBuilder.Build();
                // The incident is logged together with the crash properties, so the log holds the
                // incident id, machine details and any call-trace id next to the verbose message.
                Logger.FatalException("App fatal exception: " + generalException.VerboseErrorMessage(), 
                    exception, BuildCrashContextProperties(generalException, exception));

                // Every call from Handle passes true for optionToSendEmail, so on that path this
                // condition holds whatever the build outcome was.
                if (exceptionMessageBuildingFailed || optionToSendEmail)
                {
                    try
                    {
                        // Reading ShouldDisableEmailing from the context can itself fail. The
                        // catch then retries with emailing disabled, and if that second attempt
                        // also fails, the exception propagates to Handle's catch, which ends the
                        // process.
                        GeneralExceptionHandler.ShowDialog(generalException, hasDefaultEmailAddress, mdiParentContext.ShouldDisableEmailing);
                    }
                    catch (Exception)
                    {
                        GeneralExceptionHandler.ShowDialog(generalException, hasDefaultEmailAddress, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whenever exceptionObject is not null, because one of the three type
        /// branches then runs. It returns false only for a null object, and in that case no
        /// message, code or stack trace is set.
        /// </summary>
        private static bool BuildExceptionMessage(object exceptionObject, Version applicationVersion, Version applicationFileVersion, ComplianceRegion complianceRegion, IUIContext mdiParentContext, Exception exception,
            GeneralExceptionBuilder generalExceptionBuilder)
        {
            // The common fields are set first, so they are present whatever the error type is.
            generalExceptionBuilder.WithEmailRecipient(Properties.Settings.Default.ErrorEmailAddress);
            generalExceptionBuilder.WithApplicationVersion(applicationVersion.ToString());
            generalExceptionBuilder.WithApplicationFileVersion(applicationFileVersion.ToString());
            generalExceptionBuilder.WithComplianceRegion(complianceRegion);
            generalExceptionBuilder.WithOnlineInformation(mdiParentContext.IsOnlineFile);
            generalExceptionBuilder.WithLoginSessionId(mdiParentContext.LoginSessionId);
            generalExceptionBuilder.WithMachineId();
            // User name and user id are added only when the context has them; a missing user or
            // cloud context leaves those fields unset.
            if (mdiParentContext.CurrentUser != null) generalExceptionBuilder.WithUserName(mdiParentContext.CurrentUser.UserName);
            if (mdiParentContext.CloudContext != null) generalExceptionBuilder.WithMyUserId(mdiParentContext.CloudContext.MyUserId);
            // The licence and creation-file lookups are isolated. A failure is recorded in the
            // report through the builder's failure methods instead of stopping the remaining
            // fields.
            try
            {
                generalExceptionBuilder.WithDataFileGuid(mdiParentContext.CompanyLicence.DataFileGuid);
            }
            catch (Exception ex)
            {
                generalExceptionBuilder.WithFailureMessageWhileDataFileGuid(ex);
            }

            try
            {
                generalExceptionBuilder.WithCreationFileId(mdiParentContext.CreationFileId);
            }
            catch (Exception ex)
            {
                generalExceptionBuilder.WithFailureMessageWhileFetchingCreationFileId(ex);
            }

            var exceptionMessageBuildingFailed = false;

            // The application exception is tested before the generic branch because it is also an
            // Exception; otherwise it would get only its type name as code.
            if (exception is HuxleyApplicationException)
            {
                exceptionMessageBuildingFailed = true;

                // Cast from exceptionObject, which is the same object as exception here.
                var hae = (HuxleyApplicationException)exceptionObject;

                var message = CreateMessage(hae);
                var loggerMessage = GetLoggerMessage(hae);

                Logger.Fatal(loggerMessage);

                generalExceptionBuilder.WithMessage(message);
                // Example: a code whose enum name is X with value 42 gives the code text "X (42)".
                generalExceptionBuilder.WithCode(string.Format("{0} ({1})", hae.ExceptionCode, (int)hae.ExceptionCode));
                generalExceptionBuilder.WithStackTrace(FormatStackTrace(hae));
            }
            else if (exception != null)
            {
                exceptionMessageBuildingFailed = true;

                Logger.Fatal(GetLoggerMessage(exception));

                generalExceptionBuilder.WithMessage(exception.Message);
                // The full type name serves as the code, e.g. "System.InvalidOperationException".
                generalExceptionBuilder.WithCode(exception.GetType().ToString());
                generalExceptionBuilder.WithStackTrace(FormatStackTrace(exception));
            }
            else if (exceptionObject != null)
            {
                // Covers a thrown non-Exception object, which the AppDomain event can report;
                // there is no stack trace to attach.
                exceptionMessageBuildingFailed = true;

                Logger.Fatal("{0}", exceptionObject);

                generalExceptionBuilder.WithMessage("An unknown error occurred: " + (exceptionObject != null ? exceptionObject.ToString() : null));
                generalExceptionBuilder.WithCode("<Unknown>");
                generalExceptionBuilder.WithStackTrace(string.Empty);
            }

            return exceptionMessageBuildingFailed;
        }

        /// <summary>
        /// Last-resort path. Each step has its own empty catch, so neither a logging failure nor a
        /// failure to show the box can stop the process from reaching Environment.Exit with code
        /// -1.
        /// </summary>
        private static void LogErrorAndExitApplication(Exception ex)
        {
            try
            {
                Logger.FatalException("An exception has been occurred to display an error dialog in Program.LogErrorAndExitApplication", ex);
            }
            catch
            {
            }

            try
            {
                MessageBoxAlert.OnShowing();
                MessageBox.Show("AccountRight has encountered an error and needs to exit." +
                                "\n\nNote: You may need to re-enter the changes you were working on." +
                                "\nIf you continue to experience this error, contact VALNEVIK Technical Support.",
                                "AccountRight must close", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch
            {
            }

            Environment.Exit(-1);
        }

        /// <summary>
        /// Walks down InnerException only and returns the first DecoratorAbortException met from
        /// the outside in. It returns null when none is found or the input is null. Example: an
        /// exception wrapping another that wraps the abort returns the third one after two
        /// recursive calls.
        /// </summary>
        private static DecoratorAbortException GetExceptionDecoratorAbortException(Exception exceptionObject)
        {
            if (exceptionObject == null)
            {
                return null;
            }

            var decoratorAbortException = exceptionObject as DecoratorAbortException;

            if (decoratorAbortException != null)
            {
                return decoratorAbortException;
            }

            return exceptionObject.InnerException == null ? null : GetExceptionDecoratorAbortException(exceptionObject.InnerException);
        }

        /// <summary>
        /// Formats the localised text for the exception's code with localised parameters. If the
        /// lookup comes back equal to the code's own name, the exception's Message is used as the
        /// format string instead, with the same parameters. An empty result falls back to a fixed
        /// sentence. A format string with more placeholders than parameters makes string.Format
        /// throw, and HandleGeneralException catches that.
        /// </summary>
        private static string CreateMessage(HuxleyApplicationException hae)
        {
            var message = string.Format(hae.ExceptionCode.GetLocalisedText(),
                VALNEVIK.Huxley.UI.Utilities.LocalisationUtils.GetLocalisedParameterList(hae.ExceptionCodeParameters));

            // in case we don't find the error text for the code
            if (message == hae.ExceptionCode.ToString() && !string.IsNullOrEmpty(hae.Message))
            {
                message = string.Format(hae.Message,
                    VALNEVIK.Huxley.UI.Utilities.LocalisationUtils.GetLocalisedParameterList(hae.ExceptionCodeParameters));
            }

            if (string.IsNullOrEmpty(message))
            {
                message = "An unknown application error occurred";
            }
            return message;
        }

        /// <summary>
        /// Text for Logger.Fatal: a header line followed by the numbered chain from
        /// GetFullStackTrace.
        /// </summary>
        private static string GetLoggerMessage(Exception ex)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Fatal Exception");
            sb.AppendLine(GetFullStackTrace(ex));

            return sb.ToString();
        }

        /// <summary>
        /// Text stored as the report's stack trace: a heading, a 40-hyphen rule, then the numbered
        /// chain.
        /// </summary>
        private static string FormatStackTrace(Exception e)
        {
            var sb = new StringBuilder();
            sb.AppendLine("Stack Trace");
            sb.AppendLine(Hyphens(40));
            sb.AppendLine(GetFullStackTrace(e));

            return sb.ToString();
        }

        /// <summary>
        /// Writes one numbered block per exception, starting at 1 for the outer one and following
        /// InnerException. Example: an exception with one inner gives "1 : &lt;outer type&gt;" and
        /// "2 : &lt;inner type&gt;", each followed by a rule, the ProductionStackTrace report, a
        /// rule and a blank line. A null input yields only the empty-stack line.
        /// </summary>
        private static string GetFullStackTrace(Exception e)
        {
            var exceptionCounter = 1;
            var stackTraceBuilder = new StringBuilder();
            if (e != null)
            {
                var exception = e;
                while (exception != null)
                {
                    stackTraceBuilder.Append(exceptionCounter);
                    stackTraceBuilder.Append(" : ");
                    stackTraceBuilder.AppendLine(exception.GetType().ToString());
                    stackTraceBuilder.AppendLine(Hyphens(40));
                    stackTraceBuilder.AppendLine(ExceptionReporting.GetExceptionReport(exception));
                    stackTraceBuilder.AppendLine(Hyphens(40));
                    stackTraceBuilder.AppendLine();
                    exception = exception.InnerException;
                    exceptionCounter++;
                }
            }
            else
            {
                stackTraceBuilder.AppendLine("Error Stack is empty.");
            }
            return stackTraceBuilder.ToString();
        }

        private static string Hyphens(int length = 40)
        {
            return new string('-', length);
        }

        /// <summary>
        /// Flattens the report into string pairs for the structured log. The ten keys in the
        /// initializer are always present, with null strings written as empty. Creation file id,
        /// installation path, antivirus, culture and security settings are added only when they
        /// hold a value, while is_from_rpt_file and log_type are always added. The call-trace id is
        /// added only when the source exception chain has one.
        /// </summary>
        internal static IDictionary<string, string> BuildCrashContextProperties(GeneralException gex, Exception sourceException = null)
        {
            var properties = new Dictionary<string, string>
            {
                { "incident_id", gex.IncidentId.ToString() },
                { "user_name", gex.UserName ?? string.Empty },
                { "code", gex.Code ?? string.Empty },
                { "module", gex.Module ?? string.Empty },
                { "os_version", gex.OSVersion ?? string.Empty },
                { "is_64_bit", gex.Is64Bit.ToString() },
                { "process_memory_used_bytes", gex.ProcessMemoryUsed.ToString() },
                { "physical_memory_capacity_kb", gex.PhysicalMemoryCapacity.ToString() },
                { "physical_memory_free_bytes", gex.PhysicalMemoryFree.ToString() },
                { "drive_free_space_bytes", gex.DriveFreeSpace.ToString() }
            };

            // Guid.Empty means no creation file id was captured, so the key is left out.
            if (gex.CreationFileId != Guid.Empty)
                properties["creation_file_id"] = gex.CreationFileId.ToString();
            if (!string.IsNullOrWhiteSpace(gex.InstallationPath))
                properties["installation_path"] = gex.InstallationPath;
            if (!string.IsNullOrWhiteSpace(gex.AntiVirusInfo))
                properties["anti_virus_info"] = gex.AntiVirusInfo;
            if (!string.IsNullOrWhiteSpace(gex.MachineCultureInfo))
                properties["machine_culture_info"] = gex.MachineCultureInfo;
            properties["is_from_rpt_file"] = gex.IsFromRptFile.ToString();
            if (!string.IsNullOrWhiteSpace(gex.InstallationDirectorySecuritySettings))
                properties["installation_directory_security_settings"] = gex.InstallationDirectorySecuritySettings;
            properties["log_type"] = Logging.CrashLogType.GeneralCrashLog.ToString();

            var arlCallTraceId = TryGetArlCallTraceId(sourceException);
            if (!string.IsNullOrWhiteSpace(arlCallTraceId))
                properties[ArlCallTraceIdPropertyName] = arlCallTraceId;

            return properties;
        }

        /// <summary>
        /// Walks the exception and its inner exceptions and returns the first Data entry under the
        /// trace-id key that is a string parsing as a Guid. Guid.ToString re-renders the value, so
        /// any accepted input form comes out lower-case and hyphenated. A non-string or unparsable
        /// entry is skipped and the search moves inward. The method returns null when nothing
        /// matches or the exception is null.
        /// </summary>
        internal static string TryGetArlCallTraceId(Exception exception)
        {
            var current = exception;

            while (current != null)
            {
                if (current.Data != null &&
                    current.Data.Contains(ArlCallTraceIdPropertyName) &&
                    Guid.TryParse(current.Data[ArlCallTraceIdPropertyName] as string, out var arlCallTraceId))
                {
                    return arlCallTraceId.ToString();
                }

                current = current.InnerException;
            }

            return null;
        }
    }
}
