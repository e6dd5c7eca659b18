/*
 * Starts the Sentry SDK from app settings and stops it again at exit. Initialize returns null when
 * the IsSentryEnabled switch is off, when the DSN is blank, or when setup throws. Otherwise it
 * configures the SDK with PII sending off and scrubbing hooks, tags the global scope, and adds an
 * NLog target so log entries are forwarded to Sentry. The IDisposable it returns must be passed to
 * Shutdown, which flushes queued events within a timeout and then disposes the SDK.
 */
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using VALNEVIK.Huxley.Application.Logging.Masking;
using VALNEVIK.Huxley.Utilities.Context;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.Logging
{
    /// <summary>
    /// Encapsulates all Sentry SDK initialization and lifecycle management logic.
    /// This class isolates Sentry integration concerns from GlobalLogger,
    /// maintaining separation of concerns and testability.
    /// </summary>
    internal static class SentryIntegration
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The IsSentryEnabled and SentryDsn names must stay equal to the ones TracerProvider
        /// reads, or tracing would run against an SDK this class never started.
        /// </summary>
        private const string SentryDsnKey = "SentryDsn";
        private const string SentryCacheDirectoryName = "SentryCache";
        private const string SentryNLogTargetName = "sentry";
        private const string SentryFlushTimeoutSeconds = "SentryFlushTimeoutSeconds";
        private const string SentryDebugModeEnable = "SentryDebugModeEnable";
        private const string SentryEnvironmentName = "SentryEnvironmentName";
        private const string IsSentryEnabled = "IsSentryEnabled";
        private const string SentryMaxBreadcrumbs = "MaxBreadcrumbs";
        private const string SentryMaxCacheItems = "MaxCacheItems";
        private const string SentryNLogForwardingMinLevel = "SentryNLogForwardingMinLevel";
        private const string SentryTracesSampleRate = "SentryTracesSampleRate";

        /// <summary>
        /// Initializes the Sentry SDK with application configuration.
        /// </summary>
        internal static IDisposable Initialize()
        {
            // Check if Sentry is disabled via local config
            bool isSentryEnabled = ConfigurationHelper.GetAppSettingStatic<bool>(IsSentryEnabled, false);
            // The default is false, so a missing setting leaves Sentry off.
            if (!isSentryEnabled)
            {
                Logger.Information("Sentry disabled: IsSentryEnabled local config switch is off");
                return null;
            }

            string dsn = ConfigurationHelper.GetAppSettingStatic<string>(SentryDsnKey, string.Empty);

            // A DSN that is whitespace only counts as missing.
            if (string.IsNullOrWhiteSpace(dsn))
            {
                Logger.Warning("Sentry DSN not configured. Sentry will not be initialized.");
                return null;
            }

            // The default is 2 seconds; Shutdown reads the same key again to bound its flush.
            int flushTimeout = ConfigurationHelper.GetAppSettingStatic<int>(SentryFlushTimeoutSeconds, 2);
            string environmentString = ConfigurationHelper.GetAppSettingStatic<string>(SentryEnvironmentName, "unknown");
            bool debugModeEnabled = ConfigurationHelper.GetAppSettingStatic<bool>(SentryDebugModeEnable, false);
            int maxBreadcrumbs = ConfigurationHelper.GetAppSettingStatic<int>(SentryMaxBreadcrumbs, 100);
            int maxCacheItems = ConfigurationHelper.GetAppSettingStatic<int>(SentryMaxCacheItems, 30);
            string tracesSampleRateConfigValue = ConfigurationHelper.GetAppSettingStatic<string>(SentryTracesSampleRate, "0.1");

            // Parsing with the invariant culture means "0.1" is read correctly on machines whose
            // locale uses a comma as the decimal mark; a value such as "abc" logs a warning and
            // falls back to 0.1.
            if (!double.TryParse(tracesSampleRateConfigValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double tracesSampleRate))
            {
                Logger.Warning($"Invalid SentryTracesSampleRate value '{tracesSampleRateConfigValue}'; falling back to 0.1.");
                tracesSampleRate = 0.1;
            }

            try
            {
                var sentryDisposable = Sentry.SentrySdk.Init(o =>
                {
                    o.Dsn = dsn;
                    o.Debug = debugModeEnabled;
                    // The release is the version of this assembly.
                    o.Release = typeof(SentryIntegration).Assembly.GetName().Version.ToString();
                    o.Environment = environmentString;
                    o.AutoSessionTracking = true;
                    // Global mode keeps one scope for the whole process rather than one per thread
                    // or async flow, so the tags set below apply to events from every thread.
                    o.IsGlobalModeEnabled = true;
                    o.EnableLogs = true;
                    o.MaxBreadcrumbs = maxBreadcrumbs;
                    o.MaxCacheItems = maxCacheItems;
                    o.TracesSampleRate = tracesSampleRate;
                    o.CacheDirectoryPath = GetSentryCacheDirectoryPath();
                    o.InitCacheFlushTimeout = TimeSpan.FromSeconds(flushTimeout);
                    // Every event and breadcrumb passes through SentryScrubber before it is sent.
                    o.SendDefaultPii = false;
                    o.SetBeforeSend(SentryScrubber.ScrubEvent);
                    o.SetBeforeBreadcrumb(SentryScrubber.ScrubBreadcrumb);
                });

                // Attach per-process/session tags to the default Sentry scope so all
                // events carry "Who/When/Where" filterable identifiers by default.
                Sentry.SentrySdk.ConfigureScope(scope =>
                {
                    foreach (var tag in ApplicationLogContext.GetApplicationTags())
                    {
                        scope.SetTag(tag.Key, tag.Value);
                    }
                });

                ConfigureNLogForSentry();

                Logger.Information("Lifecycle: Sentry initialized successfully.");
                return sentryDisposable;
            }
            catch (Exception ex)
            {
                Logger.WarningException("Failed to initialize Sentry SDK.", ex);
                return null;
            }
        }

        internal static void Shutdown(IDisposable sentryDisposable)
        {
            if (sentryDisposable == null)
            {
                return;
            }

            int flushTimeout = ConfigurationHelper.GetAppSettingStatic<int>(SentryFlushTimeoutSeconds, 2);

            try
            {
                var flushTimeoutSpan = TimeSpan.FromSeconds(flushTimeout);

                // The flush runs on the thread pool and is waited on synchronously, with one extra
                // second of grace; with the default of 2 seconds, the wait gives up after 3
                // seconds and logs a warning.
                if (!Task.Run(async () => await Sentry.SentrySdk.FlushAsync(flushTimeoutSpan).ConfigureAwait(false))
                        .Wait(flushTimeoutSpan + TimeSpan.FromSeconds(1)))
                {
                    Logger.Warning("Sentry flush did not complete before shutdown timeout; events may be lost.");
                }
            }
            catch (Exception ex)
            {
                Logger.WarningException("Failed to flush Sentry events before shutdown.", ex);
            }
            finally
            {
                // Dispose runs even when the flush fails or times out, and a dispose error is
                // logged rather than thrown.
                try
                {
                    sentryDisposable.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.WarningException("Failed to dispose Sentry SDK.", ex);
                }
            }
        }

        private static string GetSentryCacheDirectoryPath()
        {
            // Offline events are cached in a SentryCache folder under the app's local folder.
            return Path.Combine(
                AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global),
                SentryCacheDirectoryName);
        }

        private static void ConfigureNLogForSentry()
        {
            var configuration = NLog.LogManager.Configuration;

            // Without a loaded NLog configuration there is nothing to attach the target to, so log
            // forwarding is skipped but the SDK stays initialized.
            if (configuration == null)
            {
                Logger.Warning("Sentry NLog target was not configured because NLog configuration is not available.");
                return;
            }

            // A target that already carries this name means forwarding is set up, so calling this
            // again adds no duplicate target or rule.
            if (configuration.AllTargets.Any(target => target.Name == SentryNLogTargetName))
            {
                return;
            }

            var minimumLevel = ResolveSentryNLogForwardingMinLevel();
            // The layout puts the logger name and thread id in front of each forwarded message.
            var sentryTarget = new SentryForwardingTarget
            {
                Name = SentryNLogTargetName,
                Layout = "${logger}|ThreadId=${threadid}|${message}"
            };

            configuration.AddTarget(SentryNLogTargetName, sentryTarget);
            // The "*" pattern matches every logger, and entries at the resolved level or above go
            // to the Sentry target.
            configuration.LoggingRules.Add(new NLog.Config.LoggingRule("*", minimumLevel, sentryTarget));
            // Assigning the configuration back makes NLog apply the newly added target and rule.
            NLog.LogManager.Configuration = configuration;
        }

        private static NLog.LogLevel ResolveSentryNLogForwardingMinLevel()
        {
            var configuredValue = ConfigurationHelper.GetAppSettingStatic<string>(SentryNLogForwardingMinLevel, "Info");

            try
            {
                // FromString throws ArgumentException for an unknown name such as "Verbose", which
                // falls back to Info.
                return NLog.LogLevel.FromString(configuredValue);
            }
            catch (ArgumentException ex)
            {
                Logger.WarningException($"Invalid SentryNLogForwardingMinLevel value '{configuredValue}'; falling back to Info.", ex);
                return NLog.LogLevel.Info;
            }
        }
    }
}
