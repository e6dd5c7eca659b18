using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using VALNEVIK.Huxley.Application;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class StartupTests : ProgramTests
    {
        /// <summary>The program in the test's output folder (the test runner loads shadow copies).</summary>
        internal static readonly string Executable = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Huxley.Application.exe");

        [Fact]
        public void TheProgramStartsToItsWelcomeWindowOverTheMainWindow()
        {
            var probe = Start<WindowProbe>(Executable + ".config");
            var mainWindow = WaitFor(probe.MainWindowUnderWelcome, "The Welcome window did not open.");

            Assert.Equal("VALNEVIK AccountRight", mainWindow[0]);
            Assert.Equal(
                new[] { "&File", "&Edit", "L&ists", "&Command Centres", "&Setup", "&Reports", "&Window", "Services", "&Tools", "&Help" },
                mainWindow.Skip(1).ToArray());

            // Exit on the Welcome window ends the program.
            probe.ClickWelcomeExit();
            AssertEnds();
        }

        [Fact]
        public async Task ACorruptUserConfigIsRemovedAndOneRestartIsAskedFor()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HuxleyStartup" + Guid.NewGuid().ToString("N")));
            try
            {
                // Only the executable is copied: without its libraries Program fails to initialise,
                // as it does on Windows when the configuration it first reads is corrupt.
                var executable = Path.Combine(folder.FullName, "Huxley.Application.exe");
                File.Copy(Executable, executable);
                var version = AssemblyName.GetAssemblyName(executable).Version;
                var userConfig = Path.Combine(folder.FullName, "home", ".config", "Huxley.Application_evidencehere", version.ToString(), "user.config");
                Directory.CreateDirectory(Path.GetDirectoryName(userConfig));
                File.WriteAllText(userConfig, "<configuration><userSettings><broken");

                var start = new ProcessStartInfo("mono", "\"" + executable + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                start.EnvironmentVariables["HOME"] = Path.Combine(folder.FullName, "home");
                string output;
                using (var launcher = Process.Start(start))
                {
                    // The restarted process writes to the same output, so reading to its end waits for both.
                    var errors = launcher.StandardError.ReadToEndAsync();
                    output = launcher.StandardOutput.ReadToEnd() + await errors;
                    Assert.True(launcher.WaitForExit(60000));
                    Assert.Equal(0, launcher.ExitCode);
                }

                Assert.False(File.Exists(userConfig));
                // The restart fails the same way and, marked /auto-restart, gives up instead of restarting again.
                Assert.Equal(1, CountOf(output, "FATAL UNHANDLED EXCEPTION: System.TypeInitializationException"));
            }
            finally
            {
                folder.Delete(true);
            }
        }

        private static int CountOf(string text, string part)
        {
            return (text.Length - text.Replace(part, string.Empty).Length) / part.Length;
        }
    }

    /// <summary>
    /// Base of the tests that start the program and drive it through a probe in its domain: they
    /// wait on the program, failing as soon as it fails, and see it end.
    /// </summary>
    public abstract class ProgramTests
    {
        protected static readonly Version ProgramVersion = typeof(CSMDIParent).Assembly.GetName().Version;

        /// <summary>
        /// A file of an earlier version: its upgrade opens its login without the entitlement check,
        /// which refuses an online file of this version.
        /// </summary>
        protected static readonly string Older = new Version(ProgramVersion.Major - 1, 9).ToString(2);

        private Exception _failure;

        protected Thread ProgramThread { get; private set; }

        /// <summary>
        /// Writes a copy of the program's configuration into the cloud folder that points the
        /// program at that folder, offers the user named at the cloud sign-in, turns SSO on or off
        /// and locks the program after the seconds given without input; returns its path.
        /// </summary>
        protected static string WriteCloudConfiguration(string cloudFolder, string cloudSignInUser = "", bool sso = false, int lockAfterSeconds = 1800)
        {
            var configuration = XDocument.Load(StartupTests.Executable + ".config");
            void Set(string key, string value) => configuration.Descendants("add").Single(a => (string)a.Attribute("key") == key).SetAttributeValue("value", value);
            Set("CloudFolder", cloudFolder);
            Set("CloudSignInUser", cloudSignInUser);
            Set("IsSsoEnabled", sso ? "true" : "false");
            configuration.Root.Element("activityMonitor").SetAttributeValue("timeOutThresholdInSeconds", lockAfterSeconds);
            var configurationFile = Path.Combine(cloudFolder, "Huxley.Application.exe.config");
            configuration.Save(configurationFile);
            return configurationFile;
        }

        /// <summary>
        /// Starts the program with the configuration and arguments; returns a probe of the type in
        /// its domain. The program runs in a domain of its own, as its entry assembly, so its
        /// exception handlers and settings stay out of the other tests. The domain is not unloaded:
        /// on Mono, unloading it unsettles the domains that the logging tests make after it.
        /// </summary>
        protected TProbe Start<TProbe>(string configurationFile, params string[] args) where TProbe : WindowProbe
        {
            var domain = AppDomain.CreateDomain("Huxley", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configurationFile
            });
            ProgramThread = new Thread(() =>
            {
                try
                {
                    domain.ExecuteAssembly(StartupTests.Executable, args);
                }
                catch (Exception ex)
                {
                    _failure = ex;
                }
            });
            ProgramThread.SetApartmentState(ApartmentState.STA);
            ProgramThread.Start();
            return (TProbe)domain.CreateInstanceAndUnwrap(typeof(TProbe).Assembly.FullName, typeof(TProbe).FullName);
        }

        /// <summary>Asks until the answer is not null, for at most a minute.</summary>
        protected T WaitFor<T>(Func<T> ask, string failure = "Waited in vain.") where T : class
        {
            var stopwatch = Stopwatch.StartNew();
            T answer;
            while ((answer = ask()) == null)
            {
                Assert.Null(_failure);
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), failure);
                Thread.Sleep(200);
            }

            return answer;
        }

        /// <summary>Waits until the condition holds, for at most a minute.</summary>
        protected void WaitFor(Func<bool> condition, string failure)
        {
            WaitFor(() => condition() ? string.Empty : null, failure);
        }

        protected void AssertEnds()
        {
            Assert.True(ProgramThread.Join(TimeSpan.FromSeconds(60)), "The program did not end.");
            Assert.Null(_failure);
        }

        /// <summary>
        /// An online file is opened signed in to the cloud, as the account offered or the one
        /// named; no working screen stays over the sign-in.
        /// </summary>
        protected void SignIn(CompanyFileProbe probe, string userName = null)
        {
            WaitFor(() => probe.IsOpen("CloudSignInDialog"), "The cloud sign-in did not open.");
            WaitFor(() => !probe.IsOpen("WorkingScreenForm"), "The working screen stays over the sign-in.");
            if (userName != null)
            {
                probe.Type("CloudSignInDialog", "userName", userName);
            }

            probe.Click("CloudSignInDialog", "signInButton");
        }

        /// <summary>
        /// The user leaves as they would: closing the dialog on top, or Exit on the Welcome window,
        /// until the program ends.
        /// </summary>
        protected void CloseUntilEnded(LifecycleProbe probe)
        {
            var stopwatch = Stopwatch.StartNew();
            while (ProgramThread != null && !ProgramThread.Join(1000))
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "The program did not end.");
                probe.CloseTopDialog();
            }
        }
    }

    /// <summary>
    /// Looks at the program's windows from inside its domain, on the program's own thread.
    /// </summary>
    public class WindowProbe : MarshalByRefObject
    {
        /// <summary>The main window's title and top-level menus, once it shows with the Welcome window over it; else null.</summary>
        public string[] MainWindowUnderWelcome()
        {
            var welcome = Find("WelcomeForm");
            var main = Find(nameof(CSMDIParent));
            if (welcome == null || main == null)
            {
                return null;
            }

            return (string[])main.Invoke(new Func<string[]>(() =>
                main.Visible && welcome.Visible && welcome.Owner == main
                    ? new[] { main.Text }.Concat(main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text)).ToArray()
                    : null));
        }

        public void ClickWelcomeExit()
        {
            var welcome = Find("WelcomeForm");
            welcome.Invoke(new Action(() => welcome.Controls.Find("exitButton", false).OfType<Button>().Single().PerformClick()));
        }

        public bool HasOpenCompanyFile()
        {
            var main = (CSMDIParent)Find(nameof(CSMDIParent));
            return (bool)main.Invoke(new Func<bool>(() => main.UIViewPresenter.ActiveCompanyFile != null));
        }

        protected static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        protected static Form Find(string typeName)
        {
            return OpenForms().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        /// <summary>The open forms, read from this thread while the program's thread opens and closes them.</summary>
        protected static Form[] OpenForms()
        {
            while (true)
            {
                try
                {
                    return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
