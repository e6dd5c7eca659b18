using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALNEVIK.Huxley.Application;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class StartupTests
    {
        /// <summary>The program in the test's output folder (the test runner loads shadow copies).</summary>
        internal static readonly string Executable = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Huxley.Application.exe");

        [Fact]
        public void TheProgramStartsToItsWelcomeWindowOverTheMainWindow()
        {
            Exception failure = null;
            var domain = StartProgram(Executable + ".config", ex => failure = ex, out var program);

            var probe = (WindowProbe)domain.CreateInstanceAndUnwrap(typeof(WindowProbe).Assembly.FullName, typeof(WindowProbe).FullName);
            var stopwatch = Stopwatch.StartNew();
            string[] mainWindow;
            while ((mainWindow = probe.MainWindowUnderWelcome()) == null)
            {
                Assert.Null(failure);
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "The Welcome window did not open.");
                Thread.Sleep(200);
            }

            Assert.Equal("VALNEVIK AccountRight", mainWindow[0]);
            Assert.Equal(
                new[] { "&File", "&Edit", "L&ists", "&Command Centres", "&Setup", "&Reports", "&Window", "Services", "&Tools", "&Help" },
                mainWindow.Skip(1).ToArray());

            // Exit on the Welcome window ends the program.
            probe.ClickWelcomeExit();
            Assert.True(program.Join(TimeSpan.FromSeconds(60)), "The program did not end after Exit.");
            Assert.Null(failure);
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

        /// <summary>
        /// Runs the program in a domain of its own, as its entry assembly, so its exception
        /// handlers and settings stay out of the other tests. The domain is not unloaded: on Mono,
        /// unloading it unsettles the domains that the logging tests make after it.
        /// </summary>
        internal static AppDomain StartProgram(string configurationFile, Action<Exception> failed, out Thread program, params string[] args)
        {
            var domain = AppDomain.CreateDomain("Huxley", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configurationFile
            });
            program = new Thread(() =>
            {
                try
                {
                    domain.ExecuteAssembly(Executable, args);
                }
                catch (Exception ex)
                {
                    failed(ex);
                }
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            return domain;
        }

        private static int CountOf(string text, string part)
        {
            return (text.Length - text.Replace(part, string.Empty).Length) / part.Length;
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

        protected static Form Find(string typeName)
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }
    }
}
