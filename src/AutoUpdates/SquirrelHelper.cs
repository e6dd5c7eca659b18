/*
 * Runs a Squirrel-based update in stages: check, download, verify the signatures, apply, write the
 * uninstaller registry entry, fix pinned shortcuts, then run post-install actions. The instance
 * methods share `_updateInfo`. `LockUpdateProcessAndCheckForUpdateIfAvailable` sets it, and
 * `DownloadUpdateIfAvailable` and `ApplyUpdate` read it, so callers must use one instance and call
 * them in that order. Each Squirrel call goes through a timing wrapper that logs and returns the
 * elapsed seconds. Progress percentages are forwarded as `UpdateProgress` tagged with the current
 * stage. Static members share an Autofac container, built lazily, that supplies the post-install
 * actions, the Squirrel event handler and the taskbar pin fixer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using VALNEVIK.Huxley.Application.AutoUpdates.Security;
using VALNEVIK.Huxley.Context;
using VALNEVIK.Huxley.UI.API.AutoUpdates;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Forms.Controls;
using Squirrel;
using IContainer = Autofac.IContainer;
using ILogger = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger;
using LogManager = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.LogManager;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class SquirrelHelper : IAutoUpdateHelper, IDisposable
    {
        /// <summary>
        /// Passed inverted as `ignoreDeltaUpdates`, so false here means the check asks only for
        /// full packages.
        /// </summary>
        private readonly bool _getDeltaUpdates;

        private readonly IReleasePackageVerifier _verifier;

        private readonly IUpdateManager _updateManager;

        /// <summary>
        /// Null until a check completes, and reset to null by `Dispose`. A later check replaces it.
        /// </summary>
        private UpdateInfo _updateInfo;

        private const string TimeTakenInSecondsLogMessageFormat = "Time taken for {0}: {1}s";

        /// <summary>
        /// Null when no check has run or the check found no future release.
        /// </summary>
        private string _updateVersion
        {
            get { return _updateInfo?.FutureReleaseEntry?.Version.Version.ToString(); }
        }

        /// <summary>
        /// Writes to both the in-memory logger and the class logger. The config-based constructor
        /// also registers it as Squirrel's logger.
        /// </summary>
        private static readonly ILogger Logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());

        /// <summary>
        /// Built on the first `Value` access and then shared by every instance and every static
        /// entry point.
        /// </summary>
        private static readonly Lazy<IContainer> Container = new Lazy<IContainer>(SetupContainer);

        /// <summary>
        /// Registered in the container as `IEnumerable&lt;ShellLinkInfo&gt;`. The application
        /// shortcut goes to both Start Menu and Desktop, and the library tool goes to Start Menu
        /// only.
        /// </summary>
        private static ShellLinkInfo[] shellLinks = new[]
        {
            new ShellLinkInfo()
            {
                Target = "Huxley.Application.exe",
                IconFileName = "silent_installer.ico",
                Name = "VALNEVIK AccountRight",
                Location = ShortcutLocation.StartMenu | ShortcutLocation.Desktop,
                AppUserModelId = "com.valnevik.accountright"
            },
            new ShellLinkInfo()
            {
                Target = "Huxley.LibraryConfig.exe",
                IconFileName = "silent_installer.ico",
                Name = "Set Library Location",
                Location = ShortcutLocation.StartMenu,
                IsWin32Executable = false
            }
        };

        /// <summary>
        /// Unlike the injectable constructor, this one creates a real `UpdateManager` for
        /// `UpdatesLocation` and routes Squirrel's own logging through `Logger`.
        /// </summary>
        public SquirrelHelper(IAutoUpdateHelperConfig helperConfig) : this(helperConfig.GetDeltaUpdates, helperConfig.Verifier, new UpdateManager(helperConfig.UpdatesLocation))
        {
            Squirrel.SimpleSplat.SquirrelLocator.CurrentMutable.Register(() => Logger, typeof(Squirrel.SimpleSplat.ILogger));
        }

        public SquirrelHelper(bool getDeltaUpdates, IReleasePackageVerifier verifier, IUpdateManager updateManager)
        {
            _getDeltaUpdates = getDeltaUpdates;
            _verifier = verifier;
            _updateManager = updateManager;
        }

        /// <summary>
        /// Returns true only when a release is waiting. `ReleasesToApply?.Count &gt; 0` is false
        /// both when the list is null and when it is empty.
        /// </summary>
        public async Task<bool> LockUpdateProcessAndCheckForUpdateIfAvailable(IProgress<UpdateProgress> progress)
        {
            var applicationName = GetApplicationName();

            Logger?.Information($"Currently installed version of {applicationName} is {_updateManager?.CurrentlyInstalledVersion()?.Version}");

            _updateInfo = await CheckForUpdate(_updateManager, !_getDeltaUpdates, progress);

            return _updateInfo != null && _updateInfo.ReleasesToApply?.Count > 0;
        }

        public async Task<UpdateDownloadInfo> DownloadUpdateIfAvailable(IProgress<UpdateProgress> progress)
        {
            // Returns null instead of throwing when the check was skipped or found nothing to
            // apply.
            if (_updateInfo == null || !(_updateInfo.ReleasesToApply?.Count > 0))
            {
                Logger?.Error("CheckForUpdate was not called before DownloadUpdateIfAvailable or no releases to apply");

                return null;
            }

            LogReleasesToApply(_updateInfo);

            var downloadTimeInSeconds = await DownloadReleases(progress);

            // The reported size is the future release entry's `Filesize`, together with the
            // measured download seconds.
            return new UpdateDownloadInfo(_updateVersion, _updateInfo.FutureReleaseEntry.Filesize, downloadTimeInSeconds);
        }

        public async Task<UpdateApplyInfo> ApplyUpdate(IProgress<UpdateProgress> progress)
        {
            // Only a null `_updateInfo` is rejected here.
            if (_updateInfo == null)
            {
                Logger?.Error("DownloadUpdateIfAvailable was not called before ApplyUpdate");

                return null;
            }

            // Throws `ReleaseVerificationException` on the first package that fails. That
            // exception leaves `ApplyUpdate` before anything is applied.
            await VerifyPackages();

            var applyResult = await ApplyReleases(progress);

            var registeryResult = await CreateUninstallerRegistryEntry();

            // The seconds this step returns are discarded and do not count toward the reported
            // time.
            await FixPinnedShortcuts();

            // `HuxleyVersion.Empty` stands for "nothing installed" when Squirrel reports no
            // current version.
            var currentVersion = _updateInfo.CurrentlyInstalledVersion == null ? HuxleyVersion.Empty : new HuxleyVersion(_updateInfo.CurrentlyInstalledVersion.Version.Version);
            var appliedVersion = new HuxleyVersion(_updateInfo.FutureReleaseEntry.Version.Version);
            // Failures inside the actions are logged and swallowed, so they never fail the update
            // itself.
            await ExecutePostInstallActions(isUpdate: true);

            // Reported time is apply seconds plus registry seconds. For example, 12.5 + 0.3 gives
            // 12.8. The last argument compares the applied version against the previous one.
            return new UpdateApplyInfo(currentVersion, appliedVersion, applyResult.Item2 + registeryResult.Item2, appliedVersion.CompareVersion(currentVersion));
        }

        /// <summary>
        /// Resolves every registered `IPostInstallAction` and runs them one after another. An
        /// exception from one is logged, and the loop moves on to the next action.
        /// </summary>
        private static async Task ExecutePostInstallActions(bool isUpdate)
        {
            Logger?.Information("Running post install actions...");

            var actions = Container.Value.Resolve<IEnumerable<IPostInstallAction>>();

            foreach (var action in actions)
            {
                try
                {
                    await action.Execute(isUpdate);
                }
                catch (Exception e)
                {
                    Logger?.ErrorException($"Error executing action {action.GetType()}", e);
                }
            }
        }

        /// <summary>
        /// Each package is looked up as `&lt;root&gt;/packages/&lt;Filename&gt;`, which relies on
        /// the download step having placed it there. The verifier's logs are joined with newlines
        /// into the exception message. When there are no logs, the message has no details.
        /// </summary>
        private async Task VerifyPackages()
        {
            if (_updateInfo == null)
            {
                Logger?.Error("An update is not available for verification");
                return;
            }

            var applicationInstalledPath = GetApplicationRootDirectory();

            foreach (var release in _updateInfo.ReleasesToApply)
            {
                // If the root were `C:\X` and a `Filename` were `pkg-full.nupkg`, the path would
                // be `C:\X\packages\pkg-full.nupkg`.
                var packagePath = Path.Combine(applicationInstalledPath, "packages", release.Filename);

                Logger?.Information($"Attempt to verify the authenticity of the package: {packagePath}");
                var result = await _verifier.VerifyRelease(packagePath);

                if (!result.Success)
                {
                    Logger?.Error($"Release package {packagePath} security verification failed");
                    var errors = result.Logs != null ? string.Join("\n", result.Logs) : "";

                    throw new ReleaseVerificationException($"Release package security verification failed: \n {errors}");
                }

                Logger?.Information($"Release package {packagePath} security verification passed");
            }

            Logger?.Information($"Release package verification passed for all releases");
        }

        /// <summary>
        /// The last segment of the root directory. For example, the root `C:\X` gives `X`.
        /// </summary>
        private static string GetApplicationName()
        {
            return new DirectoryInfo(GetApplicationRootDirectory()).Name;
        }

        /// <summary>
        /// Parent of the directory holding the entry assembly, falling back to the executing
        /// assembly. For example, `C:\X\app-1.2.3\Huxley.Application.exe` gives `C:\X`. If there is
        /// no directory name, `..` resolves against the current directory.
        /// </summary>
        private static string GetApplicationRootDirectory()
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location) ?? string.Empty, ".."));
        }

        private async Task<UpdateInfo> CheckForUpdate(IUpdateManager updateManager, bool ignoreDeltaUpdates, IProgress<UpdateProgress> progress)
        {
            Logger?.Information("Begin check for updates");

            // `Item1` keeps the `UpdateInfo`. The timing is only logged, not returned.
            var updateInfo = (await ExecuteAndLogTimeTaken(() => updateManager.CheckForUpdate(ignoreDeltaUpdates, i =>
            {
                Logger?.Debug($"Check for updates progress {i}%");
                progress?.Report(new UpdateProgress() {Stage = UpdateStage.CheckingForUpdates, StageProgress = i});
            }), "CheckForUpdate")).Item1;

            Logger?.Information("End check for updates");
            return updateInfo;
        }

        private async Task<double> DownloadReleases(IProgress<UpdateProgress> progress)
        {
            Logger?.Information("Begin downloading releases");

            // Only the elapsed seconds come back. Squirrel's download call yields no result value.
            var downloadTimeInSeconds = await ExecuteAndLogTimeTaken(() => _updateManager.DownloadReleases(_updateInfo.ReleasesToApply, i =>
            {
                Logger?.Debug($"Download releases progress {i}%");
                progress?.Report(new UpdateProgress() {Stage = UpdateStage.Downloading, StageProgress = i});
            }), "DownloadReleases");

            Logger?.Information("End downloading releases");
            return downloadTimeInSeconds;
        }

        private async Task<(string, double)> ApplyReleases(IProgress<UpdateProgress> progress)
        {
            Logger?.Information("Begin applying releases");

            // `applyResult` is the string Squirrel returns from `ApplyReleases`, logged below as
            // where the release was applied.
            var (applyResult, applyTimeInSeconds) = await ExecuteAndLogTimeTaken(() => _updateManager.ApplyReleases(_updateInfo, i =>
            {
                Logger?.Debug($"Applying releases progress {i}%");
                progress?.Report(new UpdateProgress() {Stage = UpdateStage.Applying, StageProgress = i});
            }), "ApplyReleases");

            Logger?.Information("End applying releases");
            Logger?.Information("Applied new release to " + applyResult);

            return (applyResult, applyTimeInSeconds);
        }

        private async Task<(Microsoft.Win32.RegistryKey, double)> CreateUninstallerRegistryEntry()
        {
            Logger?.Information("Begin create uninstaller registry entry");

            // Returns both the registry key Squirrel created and the time the call took.
            var (registryResult, registryTimeInSeconds) = await ExecuteAndLogTimeTaken(async () => await _updateManager.CreateUninstallerRegistryEntry(false), "CreateUninstallerRegistryEntry");

            Logger?.Information("End create uninstaller registry entry");

            return (registryResult, registryTimeInSeconds);
        }

        private async Task<double> FixPinnedShortcuts()
        {
            Logger?.Information("Begin fixing pinned shortcuts");

            var pinningTimeInSeconds = await ExecuteAndLogTimeTaken(async () =>
                {
                    // Runs the synchronous pin fix on a pool thread. Resolving inside the lambda
                    // means a first-time container build also happens off the caller's thread.
                    await Task.Run(() =>
                    {
                        var taskbarFixer = Container.Value.Resolve<FixTaskbarPinIcon>();
                        taskbarFixer.FixPinnedIcon();
                    });
                },
                "FixPinnedShortcuts");

            Logger?.Information($"End fixing pinned shortcuts");

            return pinningTimeInSeconds;
        }

        /// <summary>
        /// Logs one line per pending release, covering version, delta flag, package name, file name
        /// and base URL.
        /// </summary>
        private void LogReleasesToApply(UpdateInfo updateInfo)
        {
            Logger?.Information("Found following updates to apply:");
            foreach (var releaseEntry in updateInfo.ReleasesToApply)
            {
                Logger?.Information($"[Version:{releaseEntry.Version}] - [IsDelta:{releaseEntry.IsDelta}] - [PackageName:{releaseEntry.PackageName}] - [Filename:{releaseEntry.Filename}] - [BaseUrl:{releaseEntry.BaseUrl}]");
            }
        }

        /// <summary>
        /// Static, so it needs no instance. It logs and then defers to Squirrel's own restart.
        /// </summary>
        public static void RestartApp()
        {
            Logger?.Information("Restarting app");
            UpdateManager.RestartApp();
        }

        /// <summary>
        /// Builds an `app-&lt;PackageVersion&gt;` folder beside `ApplicationPath`, one level up
        /// from it. For example, `C:\X\app-1.0` with `PackageVersion` "2.0" gives `C:\X\app-2.0`.
        /// </summary>
        public static string GetPathForVersion(HuxleyVersion version)
        {
            var rootPath = Path.GetDirectoryName(Configuration.Instance.ApplicationPath);
            var appFolder = $"app-{version.PackageVersion}";
            return Path.Combine(rootPath, appFolder);
        }

        /// <summary>
        /// If the action throws, the exception propagates and no timing is logged.
        /// </summary>
        private async Task<(T, double)> ExecuteAndLogTimeTaken<T>(Func<Task<T>> action, string operationName)
        {
            var watch = new Stopwatch();
            watch.Start();

            var actionResult = await action.Invoke();

            watch.Stop();
            Logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));

            return (actionResult, watch.Elapsed.TotalSeconds);
        }

        /// <summary>
        /// Overload for actions with no result. Only the elapsed seconds are returned.
        /// </summary>
        private async Task<double> ExecuteAndLogTimeTaken(Func<Task> action, string operationName)
        {
            var watch = new Stopwatch();
            watch.Start();

            await action.Invoke();

            watch.Stop();
            Logger?.Information(string.Format(TimeTakenInSecondsLogMessageFormat, operationName, watch.Elapsed.TotalSeconds));

            return watch.Elapsed.TotalSeconds;
        }

        /// <summary>
        /// Clears the pending update and disposes the manager. The instance should not be used
        /// after this.
        /// </summary>
        public void Dispose()
        {
            _updateInfo = null;

            _updateManager.Dispose();
        }

        /// <summary>
        /// True when `Update.exe` exists in the parent of the entry assembly's directory. A missing
        /// entry assembly or directory throws `InvalidOperationException`, which is caught, logged
        /// and turned into false, like any other exception here.
        /// </summary>
        public static bool IsAutoUpdatable()
        {
            try
            {
                string executablePath = Assembly.GetEntryAssembly()?.Location ?? throw new InvalidOperationException();
                return File.Exists(Path.Combine(Path.GetDirectoryName(executablePath) ?? throw new InvalidOperationException(), "..", "Update.exe"));
            }
            catch (Exception e)
            {
                Logger?.ErrorException(e);
                return false;
            }
        }

        /// <summary>
        /// Types registered `AsImplementedInterfaces` that implement `IPostInstallAction` are all
        /// returned when `ExecutePostInstallActions` resolves the enumerable. The `LocalMachine`
        /// `Registry` is constructed only for `RetainedVersionsInfoProvider`. The `CurrentUser`
        /// `Registry` is the one registered for injection elsewhere.
        /// </summary>
        private static IContainer SetupContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance<IEnumerable<ShellLinkInfo>>(shellLinks);
            builder.RegisterType<RetryAction>().AsImplementedInterfaces();
            builder.RegisterType<NetworkLibraryInfoProvider>().AsImplementedInterfaces();
            builder.RegisterType<RetainOldVersionProcessStatusStore>().AsImplementedInterfaces();
            builder.RegisterType<RetainVersionRemovalService>().AsImplementedInterfaces();
            builder.RegisterType<ShortcutFactory>().AsImplementedInterfaces();
            builder.RegisterType<SquirrelEventHandler>().AsImplementedInterfaces();
            // The shared `Configuration.Instance` is registered, not a new configuration, so every
            // consumer sees the same object.
            builder.RegisterInstance<IConfiguration>(Configuration.Instance).AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<FileSystem>().AsImplementedInterfaces();
            builder.RegisterType<SystemProcess>().AsImplementedInterfaces();
            builder.Register(c => new TelemetryTracker(VALNEVIK.Huxley.Context.Application.HuxleyVersion, Configuration.Instance.IsAutoUpdateEnabled)).AsImplementedInterfaces();
            builder.Register(c => new RetainedVersionsInfoProvider(new Registry(Microsoft.Win32.Registry.LocalMachine), Configuration.Instance)).AsImplementedInterfaces();
            builder.RegisterType<ReleasesEntryInfoProvider>().AsImplementedInterfaces();
            builder.RegisterType<RetainVersionService>().AsImplementedInterfaces();
            builder.RegisterType<ShellLinkImpl>().AsImplementedInterfaces();
            builder.RegisterType<SetupRegistryAction>().AsImplementedInterfaces();
            builder.RegisterType<SetupShortcutAction>().AsImplementedInterfaces();
            builder.RegisterType<SetupBackupAction>().AsImplementedInterfaces();
            builder.RegisterType<ProtocolHandlerRegistry>().AsImplementedInterfaces();
            builder.RegisterType<SetupProtocolHandlerAction>().AsImplementedInterfaces();
            builder.RegisterType<MachineWideRegistrySetupAction>().AsImplementedInterfaces();
            builder.RegisterType<DisableAutoUpdateSetupAction>().AsImplementedInterfaces();
            builder.RegisterType<MachineWideShortcutSetupAction>().AsImplementedInterfaces();
            builder.RegisterType<MachineWideReportTemplateSetupAction>().AsImplementedInterfaces();
            builder.RegisterType<MachineWideLetterTemplateSetupAction>().AsImplementedInterfaces();
            builder.Register(c => new Registry(Microsoft.Win32.Registry.CurrentUser)).AsImplementedInterfaces();
            // Registered `AsSelf` because `FixPinnedShortcuts` resolves it by its concrete type.
            builder.RegisterType<FixTaskbarPinIcon>().AsSelf();
            builder.RegisterType<TemplateFiles.FileHashSerializer>().AsImplementedInterfaces();
            builder.RegisterType<TemplateFiles.HashGenerator>().AsImplementedInterfaces();
            builder.RegisterType<AppFolderAbstraction>().AsImplementedInterfaces();
            builder.RegisterType<ValnevikInstallationLocationAbstraction>().AsImplementedInterfaces();
            builder.RegisterType<TemplateFiles.TemplateFilesCopier>().AsImplementedInterfaces();
            builder.RegisterType<UserConfigSynchroniser>().AsImplementedInterfaces();
            builder.RegisterType<ReportTemplateAction>().AsImplementedInterfaces();
            builder.RegisterType<LetterTemplateAction>().AsImplementedInterfaces();
            builder.RegisterType<SynchronisePreviousUserConfigAction>().AsImplementedInterfaces();

            return builder.Build();
        }

        /// <summary>
        /// `SquirrelAwareApp.HandleEvents` inspects the process's command-line arguments and
        /// invokes whichever handler matches the Squirrel event they describe.
        /// </summary>
        public static void HandleSquirrelEvents(string updateUrl)
        {
            var eventHandler = Container.Value.Resolve<ISquirrelEventHandler>();
            SquirrelAwareApp.HandleEvents(onInitialInstall: eventHandler.OnInitialInstall,
                onAppUpdate: eventHandler.OnAppUpdate,
                onAppObsoleted: eventHandler.OnAppObsoleted,
                onAppUninstall: eventHandler.OnAppUninstall,
                onFirstRun: eventHandler.OnFirstRun,
                onAdminInstall: eventHandler.OnAdminInstall,
                onAdminUninstall: eventHandler.OnAdminUninstall);
        }

        /// <summary>
        /// Fire-and-forget: returns before the actions finish, and the returned task is never
        /// observed. Each action's own exceptions are still logged by `ExecutePostInstallActions`.
        /// </summary>
        public static void RunStartupPostInstallActions()
        {
            Task.Run(async () => { await ExecutePostInstallActions(isUpdate: false); });
        }
    }
}
