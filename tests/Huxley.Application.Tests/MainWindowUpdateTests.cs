using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALNEVIK.Huxley.Application.ActivityMonitor;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.Application.AutoUpdates.Security;
using VALNEVIK.Huxley.Application.Configuration;
using VALNEVIK.Huxley.Application.Tests.AutoUpdates;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Framework;
using VALNEVIK.Huxley.Service.Factory;
using VALNEVIK.Huxley.UI.Components;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Controllers.Helpers;
using VALNEVIK.Huxley.UI.Controls.Custom;
using VALNEVIK.Huxley.UI.Framework.Presenter;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Model.Facades.Application;
using VALNEVIK.Huxley.UI.Model.Feature;
using VALNEVIK.Huxley.UI.Utilities;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The main window built as Program builds it, handed an update service whose feed is a folder
    /// of the test. The packages that the tests build are not signed, so each cycle's verifier is
    /// the test's own.
    /// </summary>
    public class MainWindowUpdateTests : AutoUpdateTests, IDisposable
    {
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\AccountRight";
        private readonly MainWindowRun _run;
        private readonly bool _hadUninstallKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(UninstallKey) != null;

        public MainWindowUpdateTests()
        {
            // Mono posts the Progress reports of every thread through a control of the first thread
            // that made a window, so each main window gets a domain of its own.
            var domain = AppDomain.CreateDomain(nameof(MainWindowUpdateTests), null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            _run = (MainWindowRun)domain.CreateInstanceAndUnwrap(typeof(MainWindowRun).Assembly.FullName, typeof(MainWindowRun).FullName);
        }

        /// <summary>
        /// The install runs 98.0.0, whose install event wrote its version key; the update runs the
        /// program's own installer events in the new and the old version, as the framework does.
        /// </summary>
        [Fact]
        public void AnUpdateFoundOnTheFeedIsInstalledWithItsInstallerEventsAndAnnouncedOnceACompanyFileIsOpen()
        {
            var program = AppDomain.CurrentDomain.BaseDirectory;
            var installed = Path.Combine(_run.InstallRoot, "app-98.0.0");
            Directory.CreateDirectory(installed);
            foreach (var programFile in Directory.GetFiles(program))
            {
                File.Copy(programFile, Path.Combine(installed, Path.GetFileName(programFile)));
            }

            var packages = Path.Combine(_run.InstallRoot, "packages");
            File.WriteAllText(Path.Combine(packages, "RELEASES"), WritePackage(packages, "98.0.0"));
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ClientKey + "98.0"))
            {
                key.SetValue(null, installed + "\\");
                key.SetValue("PackageVersion", "98.0.0");
            }

            var file = new Cloud.CompanyFileStore().Create(new Cloud.CompanyFileDocument
            {
                DisplayName = "Clearwater Pty Ltd", Version = "0.9", ComplianceRegion = "Australia", ProductCode = "Standard",
                Users = { new Cloud.CompanyFileUser { UserName = "Administrator", Password = string.Empty } }
            });
            _run.Start(Feed("99.0.1", program), CompanyFileConstants.GetOnlineCompanyFileName(file.Id), holdVerifier: false);

            // The update is found, applied and announced while the login waits; the popup waits
            // for the file.
            Assert.False(_run.WaitForPopup(shown: false));
            Assert.True(File.Exists(Path.Combine(_run.InstallRoot, "app-99.0.1", "Huxley.Application.exe")));
            // Each key is opened afresh, as Mono reads a key that this process has closed from disk.
            using (var updated = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ClientKey + "99.0"))
            {
                Assert.Equal(Path.Combine(_run.InstallRoot, "app-99.0.1") + "\\", updated?.GetValue(null));
            }

            using (var obsolete = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ClientKey + "98.0"))
            {
                Assert.Null(obsolete);
            }

            // An online file of an earlier version is upgraded, which passes over the entitlement check.
            _run.AcceptMessage();
            _run.Click("UserLoginForm", "okButton");
            _run.ActivateOnceAFileIsOpen();

            Assert.True(_run.WaitForPopup(shown: true));
            Assert.StartsWith("We've installed an update|AccountRight 99.0.1 was installed. Restart AccountRight to finish updating.", _run.PopupText());
        }

        [Fact]
        public void ClosingWhileAnUpdateIsAppliedHidesTheWindowBehindTheInstallingBoxUntilItEnds()
        {
            _run.Start(Feed("99.0.2"), null, holdVerifier: true);

            Assert.True(_run.WaitUntilVerifying(), "The update never reached its apply.");
            _run.Click("WelcomeForm", "exitButton");
            Assert.Contains("Installing updates, we'll be done soon.", _run.WaitForTexts("ProgressBox"));
            Assert.False(_run.MainWindowVisible());

            Assert.True(_run.ReleaseVerifierAndWaitForTheEnd(), "The window did not close once the update ended.");
            Assert.True(Directory.Exists(Path.Combine(_run.InstallRoot, "app-99.0.2")));
        }

        private string Feed(string version, string programFolder = null)
        {
            var feed = Path.Combine(Root, "feed");
            File.WriteAllText(Path.Combine(feed, "RELEASES"), WritePackage(feed, version, programFolder));
            return feed;
        }

        public new void Dispose()
        {
            var installRoot = _run.InstallRoot;
            _run.Exit();
            foreach (var folder in new[] { "packages", "app-98.0.0", "app-99.0.1", "app-99.0.2" }.Select(f => Path.Combine(installRoot, f)).Where(Directory.Exists))
            {
                Directory.Delete(folder, true);
            }

            // The installer events write the versions' keys, and point the protocol handler at
            // the new version, which the program's next start sets right.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(ClientKey + "98.0", false);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(ClientKey + "99.0", false);

            // An applied update writes the uninstaller entry.
            if (!_hadUninstallKey)
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
            }

            base.Dispose();
        }

        /// <summary>
        /// In the window's domain: makes and runs the main window, and looks at it on its own thread.
        /// </summary>
        public class MainWindowRun : MarshalByRefObject
        {
            private readonly ManualResetEventSlim _hold = new ManualResetEventSlim(true);
            private readonly ManualResetEventSlim _verifying = new ManualResetEventSlim(false);
            private CSMDIParent _main;
            private Thread _thread;

            /// <summary>The folder above the running code, where the update stand-in installs.</summary>
            public string InstallRoot => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SquirrelHelper).Assembly.Location), ".."));

            public void Start(string feed, string autoLaunchParam, bool holdVerifier)
            {
                if (holdVerifier) _hold.Reset();
                _thread = new Thread(() =>
                {
                    var configuration = new TestConfiguration { AutoUpdateUrl = feed };
                    var service = new AutoUpdateService(configuration, new TelemetryTracker("1.0", false), new HelperFactory(_hold, _verifying), new AutoUpdateUserSettings());
                    UIComponents.Initialise();
                    var application = new Context.Application(InProcServiceFactoryManager.Instance, new HuxleyConfigurationSettings());
                    var uiApplication = new UIApplication(application, new ServiceFactoryManagerProvider());
                    var presenter = new UIViewPresenter(new BaseViewFormLoader());
                    var viewModel = new CSMDIParentViewModel(presenter, uiApplication);
                    var controller = new CSMDIParentController(presenter, new MessageBoxAlert(), viewModel, null, uiApplication, null, null, service);
                    var time = new DateTimeProvider();
                    var activity = new ActivityTracker(time);
                    var monitor = new ActivityMonitor.ActivityMonitor(ActivityMonitorConfiguration.Configuration,
                        new TimeoutDetector(ActivityMonitorConfiguration.Configuration, activity, time), activity);
                    _main = new CSMDIParent(presenter, viewModel, controller, application, uiApplication, new TelemetryTracker("1.0", false),
                        FeatureManager.Current, new ReportFactoryWrapper(), monitor, time, new BrowserUtility(), service) { AutoLaunchParam = autoLaunchParam };
                    System.Windows.Forms.Application.Run(_main);
                });
                _thread.SetApartmentState(ApartmentState.STA);
                _thread.Start();
                WaitFor(() => _main != null && _main.IsHandleCreated ? _main : null, "the main window");
            }

            public bool WaitForPopup(bool shown) => WaitFor(() => OnMainThread(() => _main.Controls.OfType<CusNotificationPopup>().SingleOrDefault(p => p.Visible == shown)), "the popup").Visible;

            public string PopupText() => OnMainThread(() => string.Join("|", _main.Controls.OfType<CusNotificationPopup>().Single().Controls[0].Controls.Cast<Control>().Select(c => c.Text)));

            public string[] WaitForTexts(string formType)
            {
                var form = WaitFor(() => OpenForm(formType), formType);
                return OnMainThread(() => form.Controls.Cast<Control>().Select(c => c.Text).ToArray());
            }

            public bool MainWindowVisible() => OnMainThread(() => _main.Visible);

            public void Click(string formType, string button)
            {
                var form = WaitFor(() => OpenForm(formType), formType);
                _main.BeginInvoke(new Action(((Button)form.Controls[button]).PerformClick));
            }

            /// <summary>Answers the message box that shows with its default button.</summary>
            public void AcceptMessage()
            {
                var message = WaitFor(() => OpenForm("MessageBoxAlert"), "a message");
                _main.BeginInvoke(new Action(message.AcceptButton.PerformClick));
            }

            /// <summary>
            /// Under Xvfb no window manager activates the main window when a dialog over it closes, so
            /// the test raises the activation once the file's windows are open.
            /// </summary>
            public void ActivateOnceAFileIsOpen()
            {
                WaitFor(() => OnMainThread(() => _main.MdiChildren.Length > 0 ? _main : null), "the file's windows");
                OnMainThread(() => typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, new object[] { EventArgs.Empty }));
            }

            public bool WaitUntilVerifying() => _verifying.Wait(TimeSpan.FromSeconds(60));

            public bool ReleaseVerifierAndWaitForTheEnd()
            {
                _hold.Set();
                return _thread.Join(TimeSpan.FromSeconds(60));
            }

            /// <summary>An exit that the program asks for itself, without the prompt about open windows.</summary>
            public void Exit()
            {
                _hold.Set();
                if (_thread != null && _thread.Join(0) == false)
                {
                    _main.BeginInvoke(new Action(System.Windows.Forms.Application.Exit));
                    _thread.Join(TimeSpan.FromSeconds(60));
                }
            }

            private T OnMainThread<T>(Func<T> read) => (T)_main.Invoke(read);

            private static Form OpenForm(string typeName)
            {
                return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
            }

            private static T WaitFor<T>(Func<T> find, string what) where T : class
            {
                var stopwatch = Stopwatch.StartNew();
                T found;
                while ((found = find()) == null)
                {
                    if (stopwatch.Elapsed > TimeSpan.FromSeconds(60))
                    {
                        throw new TimeoutException("Waited in vain for " + what + ".");
                    }

                    Thread.Sleep(200);
                }

                return found;
            }

            /// <summary>
            /// The program's helper for each cycle, with a verifier that accepts every package once
            /// the test lets it, in place of the loop's own.
            /// </summary>
            private class HelperFactory : IAutoUpdateHelperFactory, IReleasePackageVerifier
            {
                private readonly ManualResetEventSlim _hold;
                private readonly ManualResetEventSlim _verifying;

                public HelperFactory(ManualResetEventSlim hold, ManualResetEventSlim verifying)
                {
                    _hold = hold;
                    _verifying = verifying;
                }

                public IAutoUpdateHelper Create(IAutoUpdateHelperConfig config)
                {
                    return new SquirrelHelperFactory().Create(new SquirrelHelperConfig { UpdatesLocation = config.UpdatesLocation, Verifier = this });
                }

                public Task<VerificationResult> VerifyRelease(string path)
                {
                    return Task.Run(() =>
                    {
                        _verifying.Set();
                        _hold.Wait();
                        return new VerificationResult { Success = File.Exists(path) };
                    });
                }
            }
        }
    }
}
