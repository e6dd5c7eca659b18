/*
 * Process entry point and startup wiring for the desktop client. When launched with an OAuth
 * callback URL, Main forwards it to the waiting instance and exits. Otherwise it handles updater
 * events, repairs the protocol handler, shows the working screen, hooks the global exception
 * events, applies skins, builds the controller and main form, and applies any command-line company
 * file before running the message loop. The controller is kept in a static field so the exception
 * hooks and HandleFatalException can pass it, with the version and region properties, to
 * FatalExceptionHandler. Sentry is shut down in a finally block once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using VALNEVIK.ARLive.Dynamic.Resolver;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.CompanyFile;
using VALNEVIK.Huxley.Application.ActivityMonitor;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.Application.Configuration;
using VALNEVIK.Huxley.Application.Logging;
using VALNEVIK.Huxley.Application.Logging.Trace;
using VALNEVIK.Huxley.Application.Properties;
using VALNEVIK.Huxley.Context;
using VALNEVIK.Huxley.RF.Framework;
using VALNEVIK.Huxley.Service.Factory;
using VALNEVIK.Huxley.UI.Components;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Controllers.Helpers;
using VALNEVIK.Huxley.UI.Controllers.ProductMessage;
using VALNEVIK.Huxley.UI.Controls;
using VALNEVIK.Huxley.UI.Framework.OAuth;
using VALNEVIK.Huxley.UI.Framework.Presenter;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Model.Facades.Application;
using VALNEVIK.Huxley.UI.Model.Facades.Common;
using VALNEVIK.Huxley.UI.Model.Feature;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.Utilities.WinRegistry;
using VALNEVIK.Huxley.Utilities.Win32;
using SharedResources = VALNEVIK.Huxley.UI.Resources.Languages;
using ConstantKey = VALNEVIK.Huxley.UI.Resources.Constants;

namespace VALNEVIK.Huxley.Application
{
    using Application = System.Windows.Forms.Application;

    static class Program
    {
        #region Enum

        /// <summary>
        /// Class-level logger used from Main and from every static helper, including the early
        /// OAuth forwarding path.
        /// </summary>
        private static readonly VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger Logger =
            VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        /// <summary>
        /// Assigned in Main once the controller is built. The exception hooks are attached earlier
        /// than that, so an exception raised in between reaches FatalExceptionHandler with a null
        /// controller.
        /// </summary>
        private static VALNEVIK.Huxley.UI.Controllers.Application.CSMDIParentController controller;

        #endregion

        #region Properties

        /// <summary>
        /// Public and mutable so another helper can be put in its place; UpdateTypeLazy reads
        /// installer values through it.
        /// </summary>
        public static IWinRegistryHelper WinRegistryHelper = new WinRegistryHelper();

        public class Report
        {
            public string Version { get; set; }

            public string Exception { get; set; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the process an explicit application user model id. RegisterAutoUpdateService calls
        /// it, and that runs before the main form is created.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        // ReSharper disable once IdentifierTypo
        static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        /// <summary>
        /// The main entry point for the Client.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            // Measures the time from process start to the ready log line below, reported as
            // DurationMs.
            var startupStopwatch = Stopwatch.StartNew();
            Logger.Information("Huxley Client starting...");

            // Handle protocol URL before full initialisation (single-instance design)
            if (args != null && args.Length > 0)
            {
                // Only the first argument is checked for a callback; the rest are left for
                // ProcessCommandLineArgs.
                string firstArg = args[0];
                // A callback URL carries the authorization code and state, so only a fixed message
                // is logged for it; other arguments are logged verbatim.
                Logger.Information(DeepLinkUrlParser.IsOAuthCallbackUrl(firstArg)
                    ? "Received OAuth callback command line argument"
                    : $"Received command line argument: {firstArg}");

                // Check if this is an OAuth callback (valnevik-arl://?code=...&state=...)
                if (DeepLinkUrlParser.IsOAuthCallbackUrl(firstArg))
                {
                    Logger.Information("OAuth callback URL detected, forwarding to waiting instance");
                    // Because of the return below, this process does no other initialisation: it
                    // only forwards the callback and exits, leaving the waiting instance to finish
                    // sign-in.
                    HandleOAuthCallback(firstArg);
                    Logger.Information("Exiting - OAuth callback forwarded");
                    return; // Exit immediately - don't start full app
                }
            }

            // Runs before any UI is set up. It may return null when auto-update is disabled, and
            // that null is what the controller and main form then receive.
            IAutoUpdateService autoUpdateService = RegisterAutoUpdateService(VALNEVIK.Huxley.Context.Application.HuxleyVersion);

            // Self-heal the valnevik-arl:// handler on every startup.
            EnsureProtocolHandlerRegistered();

            // These two calls come before any form is created, because WinForms only accepts the
            // text rendering default before the first window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UIComponents.Initialise();
            var serviceFactoryManagerProvider = new ServiceFactoryManagerProvider();
            
            HuxleyConfigurationSettings configurationSettings = new HuxleyConfigurationSettings();

            // The core application context and its UI wrapper are shared by the presenter, view
            // model, controller and main form built below.
            var huxleyApplication = new VALNEVIK.Huxley.Context.Application(
                InProcServiceFactoryManager.Instance,
                configurationSettings);

            var uiApplication = new UIApplication(
                huxleyApplication,
                serviceFactoryManagerProvider);

            UIViewPresenter presenter = new UIViewPresenter(new UI.Components.BaseViewFormLoader());
            // The working screen starts early so progress is visible while the rest of startup
            // runs; the main-window text is pushed to it further down.
            ShowSplashScreen(presenter, uiApplication);

            // The matching Shutdown sits in the finally block, so it runs when the message loop
            // ends or when startup throws.
            IDisposable sentry = SentryIntegration.Initialize();
            try
            {
            // Finished just before Application.Run, so the trace covers startup only, not the
            // session.
            ITraceTransaction transaction = TracerProvider.Current.StartTransaction("AccountRight startup", "AccountRight startup");
            // With CatchException, exceptions on the UI thread raise ThreadException instead of
            // the AppDomain event. Both events, along with unobserved task exceptions, end up in
            // FatalExceptionHandler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            // Lets the dynamic resolver supply assemblies that fail normal probing.
            AppDomain.CurrentDomain.AssemblyResolve += new DynamicAssemblyResolver().ResolveEventHandler;

            // The custom skin assembly is registered first. In high-contrast mode the plain
            // Windows XP style is used instead of the default skin.
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.VALNEVIK.CommandCentre).Assembly);
            if (SystemInformation.HighContrast)
            {
                UserLookAndFeel.Default.SetWindowsXPStyle();
            }
            else
            {
                ControlUtilities.SetDefaultSkin();
            }

            // With SSO on, the identity client factory is switched to the AuthClient factory
            // before any sign-in can happen.
            if (SsoServices.IsSsoFlowEnabled())
            {
                Logger.Information("SSO enabled: IsSsoEnabled config is true");
                VALNEVIK.Huxley.Utilities.IdamClient.Factory = AuthClient.Factory;
            }
            else
            {
                Logger.Information("SSO not enabled: IsSsoEnabled config is off");
            }

            // Form and MDI form skins are turned off, and the look-and-feel change is forced so
            // that existing controls pick up the settings above.
            SkinManager.DisableFormSkins();
            SkinManager.DisableMdiFormSkins();
            LookAndFeelHelper.ForceDefaultLookAndFeelChanged();

            // Create dependencies
            MessageBoxAlert msgBoxAlert = new MessageBoxAlert();

            // The lambda only forwards its six arguments to the CompanyFileActivationChecker
            // constructor, so the controller can create a checker per company file without knowing
            // the concrete type.
            CompanyFileActivationCheckerFactory companyFileActivationCheckerFactory =
                new CompanyFileActivationCheckerFactory((licence, viewPresenter, msgBox, cfDisplayName, licenceService, companyPrefs) => 
                    new CompanyFileActivationChecker(
                        licence,
                        viewPresenter,
                        msgBox,
                        cfDisplayName,
                        licenceService,
                        companyPrefs));

            // Title bar options come from user settings and are fixed at startup.
            CSMDIParentViewModel viewModel =
                new CSMDIParentViewModel(presenter, uiApplication)
                {
                    ShowProviderInAppTitle = Settings.Default.ShowProviderInAppTitle,
                    ShowVersionInAppTitle = Settings.Default.ShowVersionInAppTitle,
                    ShowRegionInAppTitle = Settings.Default.ShowRegionInAppTitle
                };

            // Storing the controller in the static field makes it available to the exception hooks
            // from this point on.
            controller = new CSMDIParentController(presenter, msgBoxAlert, viewModel, companyFileActivationCheckerFactory, uiApplication, null, null, autoUpdateService);
            
            // Boolean.Parse accepts only true or false, in any letter case, so a value such as "1"
            // in IsTelemetryEnabled throws here. The default passed in is "false".
            var telemetryTracker = new TelemetryTracker(uiApplication.CloudContext.HuxleyVersion, Boolean.Parse(ConfigurationHelper.Instance.GetAppSetting("IsTelemetryEnabled", "false")));
            var timeProvider = new DateTimeProvider();
            IActivityMonitorConfiguration config = ActivityMonitorConfiguration.Configuration;

            // The activity tracker is installed as a message filter, so it sees every message
            // dispatched on the UI thread. The timeout detector and the monitor share it and the
            // same time provider.
            ActivityTracker activityTracker = new ActivityTracker(timeProvider);
            TimeoutDetector timeoutDetector = new TimeoutDetector(config, activityTracker, timeProvider);
            ActivityMonitor.ActivityMonitor activityMonitor = new ActivityMonitor.ActivityMonitor(config, timeoutDetector, activityTracker);

            BrowserUtility browserUtility = new BrowserUtility();

            Application.AddMessageFilter(activityTracker);

            // The main form receives every service built above, including the activity monitor and
            // the possibly null update service.
            CSMDIParent mdiMain = new CSMDIParent(presenter, viewModel, controller, huxleyApplication, uiApplication, telemetryTracker, FeatureManager.Current,
                new ReportFactoryWrapper(), activityMonitor, timeProvider, browserUtility, autoUpdateService);

            presenter.UpdateWorkingScreen("Loaded main window...");
            // Retrieve the version of Internet Explorer that is installed on the user’s machine 
            // set up the WebBrowser control to the most up-to-date version of the IE rendering engine that is possible
            InternetExplorerEmulator.EmulateIEToLatestVersion(Assembly.GetEntryAssembly().Location);

            // Updater switches are removed first, so an update-triggered launch does not count
            // toward the two-token rule. Example: ["--squirrel-firstrun"] becomes an empty list
            // and nothing is processed.
            IList<string> postSquirrelArgs = RemoveSquirrelCommandLines(args);
            ProcessCommandLineArgs(postSquirrelArgs, viewModel, mdiMain);

            Logger.Information("Lifecycle: Huxley Client ready. DurationMs={0}",
                startupStopwatch.ElapsedMilliseconds);

            transaction.Finish();

            // Blocks until the main form closes; the shutdown log line and the Sentry shutdown
            // follow.
            Application.Run(mdiMain);  // start CSMDIParent it is the MDIParent for all forms and is the MdiParent for anything you want to MdiParent :)

            Logger.Information("Lifecycle: Huxley Client shutdown.");
            }
            finally
            {
                SentryIntegration.Shutdown(sentry);
            }
        }

        private static IList<string> RemoveSquirrelCommandLines(IList<string> arguments)
        {
            // List of known Squirrel startup arguments.
            string[] squirrelArgs = {
                "--squirrel-install",
                "--squirrel-updated",
                "--squirrel-obsolete",
                "--squirrel-uninstall",
                "--squirrel-firstrun",
                "--squirrel-admin-install",
                "--squirrel-admin-uninstall",
            };
            // Switches are matched exactly and case-insensitively; other arguments keep their
            // order, and a null list stays null. Example: ["--SQUIRREL-UPDATED", "-f", "x"] gives
            // ["-f", "x"].
            return arguments?.Where(x => !squirrelArgs.Contains(x, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Best-effort repair of a missing or forwarding-down <c>valnevik-arl://</c> handler. Never throws: registry failures
        /// must not prevent startup (fail-open), so any exception is logged and swallowed.
        /// </summary>
        private static void EnsureProtocolHandlerRegistered()
        {
            try
            {
                // Works on the current-user registry hive, so the check touches only per-user
                // keys.
                var handlerRegistry = new ProtocolHandlerRegistry(new AutoUpdates.Registry(Microsoft.Win32.Registry.CurrentUser));
                var checker = new ProtocolHandlerStartupChecker(handlerRegistry, Logger);
                // The running executable's path is the one the handler is expected to point at.
                checker.EnsureRegistered(Application.ExecutablePath);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Startup protocol handler check failed (non-fatal).", ex);
            }
        }

        /// <summary>
        /// Handles Squirrel <c>--squirrel-*</c> events, then returns null when auto-updates are disabled (config
        /// <c>IsAutoUpdateEnabled=false</c>). Otherwise callers use the returned instance for <c>HasNewVersion</c>,
        /// <c>BeginUpdatingAsync</c>, and <c>AutoUpdateSilently</c>.
        /// </summary>
        private static IAutoUpdateService RegisterAutoUpdateService(string huxleyVersion)
        {
            VALNEVIK.Huxley.Application.AutoUpdates.IConfiguration configuration = AutoUpdates.Configuration.Instance;

            // Updater events are handled before the enabled check, so install and uninstall hooks
            // still run when auto-update is turned off.
            SquirrelHelper.HandleSquirrelEvents(configuration.AutoUpdateUrl);

            if (!configuration.IsAutoUpdateEnabled)
            {
                return null;
            }

            // Post-install actions and the process app id are set only when auto-update is
            // enabled.
            VALNEVIK.Huxley.Application.AutoUpdates.SquirrelHelper.RunStartupPostInstallActions();

            // A separate tracker from the one Main creates later, built from the same version and
            // telemetry setting.
            TelemetryTracker telemetryTracker = new TelemetryTracker(
                huxleyVersion,
                bool.Parse(ConfigurationHelper.Instance.GetAppSetting<string>("IsTelemetryEnabled", "false")));

            SetCurrentProcessExplicitAppUserModelID("com.valnevik.accountright");

            return new AutoUpdateService(
                configuration,
                telemetryTracker,
                new SquirrelHelperFactory(),
                new AutoUpdateUserSettings());
        }

        /// <summary>
        /// Command-line arguments are only processed when there are exactly two tokens.
        /// </summary>
        private static void ProcessCommandLineArgs(IList<string> args, CSMDIParentViewModel viewModel, CSMDIParent mdiMain)
        {
            // No arguments means a normal launch with no alert.
            if (args == null || args.Count == 0) return;

            string argFlag = args[0].Trim();

            // The count is checked after the flag is read. A single token such as "-f", or three
            // tokens, shows the format alert.
            if (args.Count != 2)
            {
                MessageBoxAlert.Show(SharedResources.Generic_IncorrectCommandLineFormatMessage, SharedResources.Generic_UnableToPerformThisAction, footer: SharedResources.MessageBoxAlert_Close);
                return;
            }

            var argValue = args[1].Trim();

            // Import-assist launches are blocked; only cloud company files can be launched from the command line.
            if (string.Equals(argFlag, "-ImportAssist", StringComparison.InvariantCultureIgnoreCase))
            {
                ShowOfflineCommandLineBlockedAlert();
                return;
            }
            // Only -f and -db, in any case, continue; the unsupported-flag alert names any other
            // flag.
            if (!string.Equals(argFlag, "-f", StringComparison.InvariantCultureIgnoreCase) && !string.Equals(argFlag, "-db", StringComparison.InvariantCultureIgnoreCase))
            {
                MessageBoxAlert.Show(string.Format(SharedResources.Generic_UnsupportedFlagMessage, argFlag), SharedResources.UserLogin_CannotOpenCompanyFile_Title, footer: SharedResources.MessageBoxAlert_Close);
                return;
            }

            try
            {
                // The old scheme prefix is removed, the cloud host prefix becomes "CLOUD:", and
                // every "/Default/" becomes "*". Example: the cloud prefix followed by
                // "abc/Default/def" gives "CLOUD:abc*def".
                var serverUri = argValue.Replace("valnevik-ar://", null).Replace("valnevik-arl://cloud.valnevik.com/", "CLOUD:").Replace("/Default/", "*");
                // Anything not recognised as a cloud file after conversion is blocked, including a
                // local path passed unchanged.
                if (!CompanyFileConstants.IsCloudFile(serverUri))
                {
                    ShowOfflineCommandLineBlockedAlert();
                    return;
                }

                // The converted path is stored on the main form before Application.Run starts it.
                mdiMain.AutoLaunchParam = serverUri;
            }
            catch (Exception ex)
            {
                // A failure during conversion is logged with the raw value and shown to the user,
                // and startup continues.
                string msg = string.Format(SharedResources.Generic_UnableToProcessCommandLineArgumentMessage, argValue);
                Logger.ErrorException(msg, ex);
                MessageBoxAlert.Show(MessageBoxAlertType.Error, msg, SharedResources.UserLogin_CannotOpenCompanyFile_Title, footer: SharedResources.MessageBoxAlert_Close);
            }
        }

        /// <summary>
        /// Shown when a command-line launch targets an offline (local) MASDatabase and OFFLINE_MODE_ENABLED is false.
        /// Offline usage is being retired; cloud launches via the command line remain available.
        /// </summary>
        private static void ShowOfflineCommandLineBlockedAlert()
        {
            // Blocked launches show up in the logs as warnings. The alert's hotlink opens the
            // retirement help page in the browser.
            Logger.Warning("Blocked CLI launch of an offline company file: OFFLINE_MODE_ENABLED is false.");

            MessageBoxAlert.Show(
                MessageBoxAlertType.Alert,
                SharedResources.UserLogin_OfflineCliBlockedFooter,
                SharedResources.UserLogin_OfflineCliBlockedTitle,
                footer: SharedResources.MessageBoxAlert_Close,
                hotLinks: new List<Action> { () => Win32Wrapper.LaunchWebBrowser(ConstantKey.HelpFile_OfflineModeRetirement) });
        }

        /// <summary>
        /// Finds an existing instance of the application by process name, excluding the current process.
        /// This enables OAuth callback forwarding to a waiting instance.
        /// If targetProcessId is specified, prioritises finding the process with that exact PID.
        /// </summary>
        /// <param name="targetProcessId">Optional PID of the specific process to find.</param>
        /// <returns>The process object of an existing instance, or null if none found.</returns>
        private static System.Diagnostics.Process FindExistingInstance(int? targetProcessId = null)
        {
            // The current process object is disposed on leaving. Only the returned candidate
            // survives, and the caller owns disposing it.
            using (var currentProcess = System.Diagnostics.Process.GetCurrentProcess())
            {
                // Get processes with the same name
                var candidates = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);

                System.Diagnostics.Process exactMatch = null;
                System.Diagnostics.Process firstOther = null;

                foreach (var process in candidates)
                {
                    // Skips this process and any instance with no main window handle, such as one
                    // still starting or running without a visible window. Each rejected candidate
                    // is disposed at once.
                    if (!IsValidArlInstance(process, currentProcess.Id))
                    {
                        process.Dispose();
                        continue;
                    }

                    // Check if this is the exact process we want
                    if (IsTargetProcess(process, targetProcessId))
                    {
                        // An exact PID match wins. Otherwise the first other valid instance is
                        // kept and every later one is disposed.
                        exactMatch = process;
                    }
                    else if (firstOther == null)
                    {
                        firstOther = process;
                    }
                    else
                    {
                        process.Dispose();
                    }
                }

                // Prefer exact match if found
                if (exactMatch != null)
                {
                    // The fallback candidate is released when the exact match is returned. With no
                    // target id, the first valid instance is the result.
                    firstOther?.Dispose();
                    return exactMatch;
                }

                // Return first candidate that we kept
                return firstOther;
            }
        }

        /// <summary>
        /// Checks if the process is a valid ARL instance (not current process and has main window).
        /// </summary>
        private static bool IsValidArlInstance(System.Diagnostics.Process process, int currentProcessId)
        {
            return process.Id != currentProcessId && process.MainWindowHandle != IntPtr.Zero;
        }

        /// <summary>
        /// Checks if the process ID matches the target process ID (if specified).
        /// </summary>
        private static bool IsTargetProcess(System.Diagnostics.Process process, int? targetProcessId)
        {
            return targetProcessId.HasValue && process.Id == targetProcessId.Value;
        }

        /// <summary>
        /// Handles OAuth callback protocol URLs by forwarding the authorization code
        /// to an existing application instance waiting for OAuth completion.
        /// This uses the named pipe mechanism to communicate with the existing instance.
        /// </summary>
        /// <param name="oauthCallbackUrl">The OAuth callback URL (valnevik-arl://?code=...&state=...)</param>
        private static void HandleOAuthCallback(string oauthCallbackUrl)
        {
            try
            {
                // Only lengths are logged, never the URL itself, because it carries the
                // authorization code.
                Logger.Information($"HandleOAuthCallback called with URL length: {oauthCallbackUrl?.Length ?? 0}");

                // Parse the OAuth callback URL
                if (!DeepLinkUrlParser.TryParseOAuthCallback(oauthCallbackUrl, out int? processId, out string callbackUrl))
                {
                    Logger.Error($"Failed to parse OAuth callback URL of length: {oauthCallbackUrl?.Length ?? 0}");
                    return;
                }

                Logger.Information($"Parsed OAuth callback - ProcessId: {processId}, CallbackUrl length: {callbackUrl?.Length ?? 0}");

                // Validate that process ID was found
                if (!processId.HasValue)
                {
                    Logger.Error($"No process ID found in OAuth callback state");
                    return;
                }

                // Verify the target process still exists
                try
                {
                    // GetProcessById throws ArgumentException when no process has that id, which
                    // is treated as the waiting instance having gone away.
                    var targetProcess = System.Diagnostics.Process.GetProcessById(processId.Value);
                    Logger.Information($"Target process {processId.Value} exists: {targetProcess.ProcessName}");
                }
                catch (ArgumentException)
                {
                    Logger.Error($"Target process {processId.Value} does not exist!");
                    return;
                }

                Logger.Information($"Forwarding OAuth callback to process {processId.Value}");
                Logger.Information($"Callback URL to send has length: {callbackUrl?.Length ?? 0}");

                // Forward the constructed callback URL to the waiting instance via named pipe
                if (SystemBrowser.SendOAuthCallback(processId.Value, callbackUrl))
                {
                    Logger.Information("OAuth callback forwarded successfully via named pipe");

                    // Bring the waiting instance to the foreground so the user sees the result
                    using (var waitingInstance = FindExistingInstance(processId))
                    {
                        if (waitingInstance != null)
                        {
                            WindowHelper.BringWindowToForeground(waitingInstance.MainWindowHandle);
                            Logger.Information($"Brought window to foreground for process {waitingInstance.Id}");
                        }
                        else
                        {
                            Logger.Warning($"Could not find existing instance for PID {processId.Value}");
                        }
                    }
                }
                else
                {
                    Logger.Error($"Failed to forward OAuth callback to process {processId.Value} - named pipe connection failed");
                }
            }
            catch (Exception ex)
            {
                // Everything is caught because Main returns right after this call; a failure is
                // only logged.
                Logger.ErrorException("Error handling OAuth callback", ex);
            }
        }
        /// <summary>
        /// The AppDomain event can report a non-Exception object, which FatalExceptionHandler
        /// covers in its unknown-error branch.
        /// </summary>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var handler = new FatalExceptionHandler();
            handler.Handle(e.ExceptionObject, controller, ApplicationVersion, ApplicationFileVersion, ComplianceRegion, HasDefaultEmailAddress);
        }

        private static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            var handler = new FatalExceptionHandler();
            handler.Handle(e.Exception, controller, ApplicationVersion, ApplicationFileVersion, ComplianceRegion, HasDefaultEmailAddress);
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Marking the exception observed first stops the runtime's unobserved-task policy from
            // escalating it, so the handler decides the outcome.
            e.SetObserved();
            var handler = new FatalExceptionHandler();
            handler.Handle(e.Exception, controller, ApplicationVersion, ApplicationFileVersion, ComplianceRegion, HasDefaultEmailAddress);
        }

        /// <summary>
        /// Computed once, on the first GetUpdateType call. An executable under the user's local
        /// application data folder is Client only when the client installer value is "Client", and
        /// Unknown otherwise. An executable elsewhere is Unknown when the full installer value is
        /// "Client", and NonClientProduct otherwise. An empty executable directory gives Unknown.
        /// </summary>
        private static readonly Lazy<UpdateType> UpdateTypeLazy = new Lazy<UpdateType>(() =>
        {
            var applicationVersion = ApplicationVersion.ToString(2);
            var installedProduct = WinRegistryHelper.GetClientInstallerClientValue("InstallType", null, applicationVersion);
            var installProduct = WinRegistryHelper.GetFullInstallerClientValue("InstallType", null, applicationVersion);
            var localApp = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var exePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            
            if (string.IsNullOrWhiteSpace(exePath)) return UpdateType.Unknown;
            
            // A case-insensitive prefix test on the folder path decides which registry value
            // matters.
            if (!exePath.StartsWith(localApp, StringComparison.InvariantCultureIgnoreCase))
            {
                if (string.Equals(installProduct, "Client", StringComparison.InvariantCultureIgnoreCase))
                    return UpdateType.Unknown;
                
                return UpdateType.NonClientProduct;
            }
            
            if (!string.Equals(installedProduct, "Client", StringComparison.InvariantCultureIgnoreCase)) return UpdateType.Unknown;
            
            return UpdateType.Client;
        });

        public static UpdateType GetUpdateType() => UpdateTypeLazy.Value;
        /// <summary>
        /// Evaluated on each read; true when the error email setting holds any non-empty text.
        /// </summary>
        public static bool HasDefaultEmailAddress => !string.IsNullOrEmpty(Settings.Default.ErrorEmailAddress);
        public static Version ApplicationVersion => typeof(VALNEVIK.Huxley.Context.Application).Assembly.GetName().Version;
        public static Version ApplicationFileVersion => new Version(FileVersionInfo.GetVersionInfo(typeof(VALNEVIK.Huxley.Context.Application).Assembly.Location).FileVersion);

        /// <summary>
        /// The screen type and application are set before StartWorkingScreen, so the screen starts
        /// with both.
        /// </summary>
        private static void ShowSplashScreen(UIViewPresenter presenter, UIApplication uiApplication)
        {
            presenter.SetWorkingScreen(UI.API.Enums.WorkingScreen.AccountRight);
            presenter.SetApplication(uiApplication);
            presenter.StartWorkingScreen();
        }
        
        /// <summary>
        /// The compliance country or region of the application
        /// </summary>
        public static ComplianceRegion ComplianceRegion { get; set; }

        /// <summary>
        /// Lets other code send a caught exception through the same fatal path as the global hooks,
        /// with the current controller and version details.
        /// </summary>
        public static void HandleFatalException(Exception exception)
        {
            new FatalExceptionHandler().Handle(exception, controller, ApplicationVersion, ApplicationFileVersion, ComplianceRegion, HasDefaultEmailAddress);
        }

        #endregion
    }
}
