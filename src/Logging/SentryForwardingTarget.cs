/*
 * An NLog target registered as "SentryForwarding" that sends each log event to Sentry along up to
 * two paths. First, an event at or above the configured minimum level whose raw message starts
 * with one of two fixed prefixes is also sent as a scrubbed structured log. Then the event becomes
 * a Sentry event only if it is Error or higher and carries a log_type property that parses to one
 * of the two crash types; every other event becomes a breadcrumb. Events and structured logs are
 * enriched from ApplicationLogContext at send time, while breadcrumbs carry only the message,
 * logger name and level. Failures inside Write are traced and swallowed, so logging never throws
 * into the caller.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.Application.Logging.Masking;
using VALNEVIK.Huxley.Utilities.Context;
using NLog;
using NLog.Targets;
using Sentry;
using LogLevel = NLog.LogLevel;
using SentryLog = Sentry.SentryLog;

namespace VALNEVIK.Huxley.Application.Logging
{
    /// <summary>
    /// Forwards NLog messages to Sentry as breadcrumbs or error events.
    /// </summary>
    [Target("SentryForwarding")]
    public sealed class SentryForwardingTarget : TargetWithLayout
    {
        private const string SentryStructuredLogsMinLevelSettingName = "SentryStructuredLogsMinLevel";
        private const string SentryStructuredLogsMinLevelDefault = "Info";
        /// <summary>
        /// This property decides whether an event is sent, and it is also the only event property
        /// promoted to a Sentry tag.
        /// </summary>
        private const string LogTypePropertyName = "log_type";
        internal const string CrashLogEnricherPrefix = "Crash Log Enricher: ";
        internal const string CompanyFileOpenSucceededPrefix = "Company File: company file open succeeded.";

        /// <summary>
        /// Resolved once when the type is initialized, so a changed setting takes effect only in a
        /// new process.
        /// </summary>
        private static readonly LogLevel SentryStructuredLogsMinLevel = ResolveSentryStructuredLogsMinLevel();

        /// <summary>
        /// These log types represent actionable application crashes and are the only ones that create Sentry
        /// events. All other log types are kept to breadcrumbs even when they are logged at Error level.
        /// </summary>
        private static readonly HashSet<CrashLogType> SentryEventLogTypes = new HashSet<CrashLogType>
        {
            CrashLogType.GeneralCrashLog,
            CrashLogType.AutoUpdateCrashLog
        };

        protected override void Write(LogEventInfo logEvent)
        {
            if (logEvent == null)
            {
                return;
            }

            try
            {
                // The Layout-rendered text is what gets sent. Prefix checks use FormattedMessage
                // instead, because the rendered output may carry layout text ahead of the message.
                var message = Layout.Render(logEvent);

                // Independent of the branch below, so one log event can yield both a structured
                // log and either an event or a breadcrumb.
                ForwardAsLog(logEvent, message);

                // For example, Error with log_type "GeneralCrashLog" becomes an event, while Error
                // without log_type, or Warn with that log_type, becomes a breadcrumb.
                if (logEvent.Level >= LogLevel.Error && IsAvailableToSendEventToSentry(logEvent))
                {
                    ForwardAsEvent(logEvent, message);
                    // Returning here keeps an event from also being recorded as a breadcrumb.
                    return;
                }

                ForwardAsBreadcrumb(logEvent, message);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine($"SentryForwardingTarget failed: {exception}");
            }
        }

        private static void ForwardAsLog(LogEventInfo logEvent, string message)
        {
            var rawMessage = logEvent.FormattedMessage ?? string.Empty;
            // Both checks must pass. With the default Info level, a Debug message that has a
            // matching prefix is still not sent.
            if (logEvent.Level < SentryStructuredLogsMinLevel || !ShouldForwardAsStructuredLog(rawMessage))
            {
                return;
            }

            message = SentryScrubber.ScrubLogMessage(message);

            Action<SentryLog> configureLog = sentryLog => ApplyLogAttributes(sentryLog, logEvent);

            // Each NLog level maps to the Sentry logger method of the same name. A level matching
            // none of these branches sends nothing.
            if (logEvent.Level == LogLevel.Trace)
            {
                SentrySdk.Logger.LogTrace(configureLog, message);
                return;
            }

            if (logEvent.Level == LogLevel.Debug)
            {
                SentrySdk.Logger.LogDebug(configureLog, message);
                return;
            }

            if (logEvent.Level == LogLevel.Info)
            {
                SentrySdk.Logger.LogInfo(configureLog, message);
                return;
            }

            if (logEvent.Level == LogLevel.Warn)
            {
                SentrySdk.Logger.LogWarning(configureLog, message);
                return;
            }

            if (logEvent.Level == LogLevel.Error)
            {
                SentrySdk.Logger.LogError(configureLog, message);
                return;
            }

            if (logEvent.Level == LogLevel.Fatal)
            {
                SentrySdk.Logger.LogFatal(configureLog, message);
            }
        }

        /// <summary>
        /// Prefixes that identify the curated subset of NLog messages that are forwarded to Sentry's
        /// structured logs API. Everything else is not sent as a structured log.
        /// </summary>
        internal static bool ShouldForwardAsStructuredLog(string rawMessage)
        {
            if (string.IsNullOrEmpty(rawMessage))
            {
                return false;
            }

            // The comparison is ordinal and case-sensitive. The second prefix is a full sentence,
            // including its period, and must match exactly.
            return rawMessage.StartsWith(CrashLogEnricherPrefix, StringComparison.Ordinal)
                || rawMessage.StartsWith(CompanyFileOpenSucceededPrefix, StringComparison.Ordinal);
        }

        private static void ForwardAsEvent(LogEventInfo logEvent, string message)
        {
            // When an exception is attached, the rendered message and mapped level are not sent;
            // the exception alone is captured with the enriched scope.
            if (logEvent.Exception != null)
            {
                SentrySdk.CaptureException(logEvent.Exception, scope => ApplyApplicationLogContext(scope, logEvent));
                return;
            }

            SentrySdk.CaptureMessage(message, scope => ApplyApplicationLogContext(scope, logEvent), MapSentryLevel(logEvent.Level));
        }

        private static void ApplyLogEventProperties(LogEventInfo logEvent, Scope scope)
        {
            if (logEvent.Properties == null || logEvent.Properties.Count == 0)
            {
                return;
            }

            foreach (var property in logEvent.Properties)
            {
                // Property keys are objects, so they are converted to text; null or blank keys are
                // skipped.
                var key = property.Key?.ToString();
                if (string.IsNullOrWhiteSpace(key))
                {
                    continue;
                }

                // A null value is sent as an empty string instead of being dropped.
                var value = property.Value?.ToString() ?? string.Empty;

                if (key == LogTypePropertyName)
                {
                    scope.SetTag(key, value);
                }
                else
                {
                    scope.SetExtra(key, value);
                }
            }
        }

        private static void ForwardAsBreadcrumb(LogEventInfo logEvent, string message)
        {
            // The logger name becomes the breadcrumb category. No application or company-file
            // context is attached here.
            SentrySdk.AddBreadcrumb(message, logEvent.LoggerName, level: MapBreadcrumbLevel(logEvent.Level));
        }

        private static void ApplyApplicationLogContext(Scope scope, LogEventInfo logEvent)
        {
            foreach (var tag in ApplicationLogContext.GetTags())
            {
                scope.SetTag(tag.Key, tag.Value);
            }

            var companyFileContext = ApplicationLogContext.GetCompanyFileContext();
            if (companyFileContext.Count > 0)
            {
                // The context is added only when non-empty, so a cleared company file leaves no
                // empty "Company File" block.
                scope.Contexts["Company File"] = companyFileContext;
            }
            // Runs even when the dictionary is empty; in that case neither lookup matches and no
            // tags are added.
            AddCompanyFileTags(scope, companyFileContext);

            var machineId = ApplicationLogContext.GetMachineId();
            if (!string.IsNullOrWhiteSpace(machineId))
            {
                scope.Contexts["Machine"] = new
                {
                    machine_id = machineId
                };
            }

            // Applied last, so a log_type event property overwrites an application tag with the
            // same key.
            ApplyLogEventProperties(logEvent, scope);
        }

        private static void AddCompanyFileTags(Scope scope, IDictionary<string, string> companyFileContext)
        {
            // Only these two company file values are set as tags; everything else in the Company File
            // context stays in context only.
            if (companyFileContext.TryGetValue("company_file_id", out var companyFileId))
            {
                scope.SetTag("company_file.company_file_id", companyFileId);
            }

            if (companyFileContext.TryGetValue("my_user_id", out var myUserId))
            {
                scope.SetTag("company_file.my_user_id", myUserId);
            }
        }

        internal static void ApplyLogAttributes(SentryLog log, LogEventInfo logEvent)
        {
            // Log attributes are application-level facts shared by structured log entries emitted while the
            // process is running. Per-event values stay in message parameters/properties instead.
            foreach (var attr in ApplicationLogContext.GetApplicationTags())
            {
                // Application version tags, then company-file tags, then prefixed company-file
                // context, each passed through masking. A later key that repeats an earlier one
                // overwrites it.
                log.SetAttribute(attr.Key, SentryScrubber.MaskAttributeValue(attr.Key, attr.Value));
            }

            foreach (var attr in ApplicationLogContext.GetTags())
            {
                log.SetAttribute(attr.Key, SentryScrubber.MaskAttributeValue(attr.Key, attr.Value));
            }

            foreach (var attr in ApplicationLogContext.GetCompanyFileContext())
            {
                var key = $"company_file.{attr.Key}";
                // Masking receives the bare key, while the attribute name gets the prefix. For
                // example, login_session_id is masked under that name and stored as
                // "company_file.login_session_id".
                log.SetAttribute(key, SentryScrubber.MaskAttributeValue(attr.Key, attr.Value));
            }

            var machineId = ApplicationLogContext.GetMachineId();
            if (!string.IsNullOrWhiteSpace(machineId))
            {
                // The machine id is set without passing through MaskAttributeValue.
                log.SetAttribute("machine.machine_id", machineId);
            }
        }

        private static BreadcrumbLevel MapBreadcrumbLevel(LogLevel level)
        {
            // Trace and Debug both map to Debug; Info and any other level fall through to Info.
            if (level == LogLevel.Debug || level == LogLevel.Trace)
            {
                return BreadcrumbLevel.Debug;
            }

            if (level == LogLevel.Warn)
            {
                return BreadcrumbLevel.Warning;
            }

            if (level == LogLevel.Error)
            {
                return BreadcrumbLevel.Error;
            }

            if (level == LogLevel.Fatal)
            {
                return BreadcrumbLevel.Fatal;
            }

            return BreadcrumbLevel.Info;
        }

        private static LogLevel ResolveSentryStructuredLogsMinLevel()
        {
            var configured = ConfigurationHelper.GetAppSettingStatic<string>(
                SentryStructuredLogsMinLevelSettingName,
                SentryStructuredLogsMinLevelDefault);

            try
            {
                // An unknown level name throws ArgumentException, which is caught below, so a bad
                // setting falls back to Info instead of failing type initialization.
                return LogLevel.FromString(configured);
            }
            catch (ArgumentException exception)
            {
                System.Diagnostics.Trace.WriteLine(
                    $"Invalid {SentryStructuredLogsMinLevelSettingName} value '{configured}'; falling back to {SentryStructuredLogsMinLevelDefault}. {exception}");
                return LogLevel.FromString(SentryStructuredLogsMinLevelDefault);
            }
        }

        private static SentryLevel MapSentryLevel(LogLevel level)
        {
            // Only reached from CaptureMessage, and events are sent only at Error or above, so in
            // practice just the Fatal and Error branches apply.
            if (level == LogLevel.Fatal)
            {
                return SentryLevel.Fatal;
            }

            if (level == LogLevel.Error)
            {
                return SentryLevel.Error;
            }

            if (level == LogLevel.Warn)
            {
                return SentryLevel.Warning;
            }

            if (level == LogLevel.Debug || level == LogLevel.Trace)
            {
                return SentryLevel.Debug;
            }

            return SentryLevel.Info;
        }

        private static bool IsAvailableToSendEventToSentry(LogEventInfo logEvent)
        {
            // An event with no properties can never be sent as a Sentry event and is kept as a
            // breadcrumb.
            if (logEvent.Properties == null || logEvent.Properties.Count == 0)
            {
                return false;
            }

            if (!logEvent.Properties.TryGetValue(LogTypePropertyName, out var logType) || logType == null)
            {
                return false;
            }

            // Enum.TryParse is case-sensitive here, so "AutoUpdateCrashLog" qualifies but
            // "autoupdatecrashlog" does not. A value that parses but is not in the set also
            // returns false.
            return Enum.TryParse<CrashLogType>(logType.ToString(), out var parsedLogType)
                   && SentryEventLogTypes.Contains(parsedLogType);
        }
    }
}
