/*
 * Builds the text shown when an update fails: a fixed sentence saying the install failed, followed
 * by a likely-cause hint. The hint is chosen from the exception type, its message text and the
 * stage that failed. GenerateMessage picks a per-stage helper, and each helper tests the exception
 * against small predicates in a fixed order, returning the first matching hint or an empty string.
 * A null exception matches no predicate, and a stage outside the three handled ones gets no hint,
 * so in both cases only the generic sentence is returned.
 */
using System;
using System.IO;
using VALNEVIK.Huxley.UI.API.AutoUpdates;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class AutoUpdateErrorNotificationMessageProvider : IAutoUpdateErrorNotificationMessageProvider
    {
        /// <summary>
        /// Both texts are matched as substrings of exception messages, so a hint only appears when
        /// the message contains this exact English text.
        /// </summary>
        private const string EntryStreamMessage = "WriteEntryTo or OpenEntryStream can only be called once";

        private const string DiskSpaceMessage = "There is not enough space on the disk";

        public string GenerateMessage(Exception ex, UpdateStage updateStage)
        {
            string message;
            message = GetGenericMessage();
            switch (updateStage)
            {
                case UpdateStage.CheckingForUpdates:
                    {
                        message += GetAlertMessageFromCheckForUpdateStage(ex);
                        break;
                    }
                case UpdateStage.Downloading:
                    {
                        message += GetAlertMessageFromDownloadUpdateStage(ex);
                        break;
                    }
                case UpdateStage.Installing:
                    {
                        message += GetAlertMessageFromApplyUpdateStage(ex);
                        break;
                    }
            }

            return message;
        }

        /// <summary>
        /// While checking for updates, any IOException, whatever its message, is reported as a
        /// firewall or browser settings problem.
        /// </summary>
        private string GetAlertMessageFromCheckForUpdateStage(Exception ex)
           => ex is IOException ? GetWindowsUpdateTlsFirewallAlertMessage() : string.Empty;

        /// <summary>
        /// Order matters. An IOException whose inner exception is an UnauthorizedAccessException
        /// gets the antivirus hint first. An IOException mentioning disk space, directly or in its
        /// inner exception, gets the disk hint. The remaining outer IOExceptions fall through to
        /// the firewall hint.
        /// </summary>
        private string GetAlertMessageFromDownloadUpdateStage(Exception ex)
        {
            if (IsExceptionCausedByAntiVirusOrGroupPolicy(ex))
            {
                return GetAntiVirusGroupPolicyAlertMessage();
            }

            if (IsExceptionCausedByInsufficientDiskSpace(ex))
            {
                return GetInsufficientDiskSpaceAlertMessage();
            }

            if (IsExceptionCausedByWindowsUpdatesOrTLSOrFirewall(ex))
            {
                return GetWindowsUpdateTlsFirewallAlertMessage();
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike the download stage, this looks only at the outer exception for the disk-space
        /// text, and reports it with the combined disk, antivirus and permissions hint. An
        /// UnauthorizedAccessException, direct or wrapped once, still gets the antivirus hint.
        /// </summary>
        private string GetAlertMessageFromApplyUpdateStage(Exception ex)
        {
            if (IsExceptionCausedByInsufficientDiskSpaceOrAntiVirusOrGroupPolicy(ex))
            {
                return GetInsufficientDiskSpaceAntiVirusGroupPolicyAlertMessage();
            }

            if (IsExceptionCausedByAntiVirusOrGroupPolicy(ex))
            {
                return GetAntiVirusGroupPolicyAlertMessage();
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks only one level of nesting, so an UnauthorizedAccessException wrapped two deep is
        /// not recognised.
        /// </summary>
        private bool IsExceptionCausedByAntiVirusOrGroupPolicy(Exception ex) => ex is UnauthorizedAccessException ||
                                                                                ex?.InnerException is
                                                                                    UnauthorizedAccessException;

        private bool IsExceptionCausedByInsufficientDiskSpaceOrAntiVirusOrGroupPolicy(Exception ex)
            => (ex is ArgumentException && ex.Message.Contains(EntryStreamMessage)) ||
               (ex is IOException && ex.Message.Contains(DiskSpaceMessage));

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as (an outer IOException with the disk
        /// text) or (an inner IOException with the disk text).
        /// </summary>
        private bool IsExceptionCausedByInsufficientDiskSpace(Exception ex) => ex is IOException &&
                                                                               ex.Message.Contains(DiskSpaceMessage) ||
                                                                               ex?.InnerException is IOException &&
                                                                               ex.InnerException.Message.Contains(
                                                                                   DiskSpaceMessage);

        /// <summary>
        /// True for an outer IOException unless its own message or its inner exception's message
        /// mentions disk space. A wrapper holding only an inner IOException does not count.
        /// </summary>
        private bool
            IsExceptionCausedByWindowsUpdatesOrTLSOrFirewall(Exception ex) => ex is IOException &&
                                                                              !IsExceptionCausedByInsufficientDiskSpace(
                                                                                  ex);

        private string GetGenericMessage() => "An error occurred installing an AccountRight update. ";

        private string GetAntiVirusGroupPolicyAlertMessage() =>
            "The likely cause of this error is due to antivirus software, or administrator permissions on your computer.";

        private string GetInsufficientDiskSpaceAlertMessage() =>
            "The likely cause of this error is due to insufficient disk space on your computer.";

        private string GetInsufficientDiskSpaceAntiVirusGroupPolicyAlertMessage() =>
            "The likely cause of this error is due to insufficient disk space, antivirus software, or administrator permissions on your computer.";

        private string GetWindowsUpdateTlsFirewallAlertMessage() =>
            "The likely cause of this error is due to firewall settings, or web browser settings on your computer.";
    }
}
