using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NLog.Targets;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The program started with a command line, in a domain of its own as StartupTests starts it,
    /// with the cloud stand-in's folder in a folder of the test.
    /// </summary>
    public class FatalErrorAndCommandLineTests : IDisposable
    {
        private static readonly string Executable = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Huxley.Application.exe");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "HuxleyCommandLine" + Guid.NewGuid().ToString("N"));
        private Thread _program;
        private Exception _failure;

        [Theory]
        [InlineData("Unable to perform this action|The command line is not in the right format. Give -f followed by the company file to open.", "Clearwater.myox")]
        [InlineData("Can't open the company file|The command line option -x is not supported. Use -f or -db.", "-x", "Clearwater.myox")]
        [InlineData("Offline company files can't be opened this way|", "-ImportAssist", "payments.txt")]
        [InlineData("Offline company files can't be opened this way|", "-f", "valnevik-ar://server/Default/Clearwater.myox")]
        public void ACommandLineThatNamesNoOnlineFileIsAnsweredWithAnAlertBeforeTheWelcomeWindow(string alert, params string[] args)
        {
            var probe = Start(args);

            Assert.StartsWith(alert, string.Join("|", WaitFor(probe.Alert)));
            probe.Click("MessageBoxAlert", "Close");
            WaitFor(probe.MainWindowUnderWelcome);
            probe.ClickWelcomeExit();
        }

        [Fact]
        public void AnOnlineFileOnTheCommandLineIsOpenedAtStart()
        {
            var file = new Cloud.CompanyFileStore(Path.Combine(_folder, "CompanyFiles")).Create(new Cloud.CompanyFileDocument
            {
                DisplayName = "Clearwater Pty Ltd", Version = "1.0", ComplianceRegion = "Australia", ProductCode = "Standard"
            });
            var probe = Start("-db", "valnevik-arl://cloud.valnevik.com/" + file.Id);

            Assert.Equal("Sign on to Clearwater Pty Ltd", WaitFor(() => probe.Visible("UserLoginForm")));
            probe.Click("UserLoginForm", "cancelButton");
            WaitFor(probe.MainWindowUnderWelcome);
            probe.ClickWelcomeExit();
        }

        [Fact]
        public void AnExceptionOnTheMainThreadShowsTheCrashReportWithTheEmailChoiceAndIsLoggedAsAGeneralCrash()
        {
            var probe = Start();
            WaitFor(probe.MainWindowUnderWelcome);

            probe.ThrowOnTheMainThread("The sales register could not be read.");

            Assert.Equal(new[] { "AccountRight must close", "Yes", "No" }, WaitFor(() => probe.Visible("MessageBoxForm", true)));
            Assert.Contains(probe.Log(), l => l.StartsWith("Fatal|GeneralCrashLog|App fatal exception: ") && l.Contains("Message: The sales register could not be read."));
            probe.Click("MessageBoxForm", "No");
            probe.ClickWelcomeExit();
        }

        private ProgramProbe Start(params string[] args)
        {
            Directory.CreateDirectory(_folder);
            var config = Path.Combine(_folder, "Huxley.Application.exe.config");
            var xml = XDocument.Load(Executable + ".config");
            xml.Descendants("add").Single(a => (string)a.Attribute("key") == "CloudFolder").SetAttributeValue("value", _folder);
            xml.Save(config);
            // As in StartupTests, the domain stays loaded.
            var domain = AppDomain.CreateDomain("Huxley", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            var probe = (ProgramProbe)domain.CreateInstanceAndUnwrap(typeof(ProgramProbe).Assembly.FullName, typeof(ProgramProbe).FullName);
            _program = new Thread(() =>
            {
                try
                {
                    domain.ExecuteAssembly(Executable, args);
                }
                catch (Exception ex)
                {
                    _failure = ex;
                }
            }) { IsBackground = true };
            _program.SetApartmentState(ApartmentState.STA);
            _program.Start();
            return probe;
        }

        private T WaitFor<T>(Func<T> find) where T : class
        {
            var stopwatch = Stopwatch.StartNew();
            T found;
            while ((found = find()) == null)
            {
                Assert.Null(_failure);
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "Waited in vain.");
                Thread.Sleep(200);
            }

            return found;
        }

        public void Dispose()
        {
            Assert.True(_program.Join(TimeSpan.FromSeconds(60)), "The program did not end after Exit.");
            Assert.Null(_failure);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Looks at the program's windows from inside its domain; null while a window is not there.
        /// </summary>
        public class ProgramProbe : WindowProbe
        {
            private readonly MemoryTarget _log = new MemoryTarget { Name = nameof(ProgramProbe), Layout = "${level}|${event-properties:item=log_type}|${message}" };

            /// <summary>The caption and texts of a visible form of the type, or with buttons, its caption and buttons.</summary>
            public string[] Visible(string typeName, bool buttons)
            {
                var form = Find(typeName);
                return form == null ? null : (string[])form.Invoke(new Func<string[]>(() => new[] { form.Text }
                    .Concat(Descendants(form).Where(c => !buttons || c is Button).Select(c => c.Text)).Where(t => t.Length > 0).ToArray()));
            }

            public string Visible(string typeName) => Visible(typeName, false)?[0];

            public string[] Alert() => Visible("MessageBoxAlert", false);

            public void Click(string typeName, string button)
            {
                var form = Find(typeName);
                form.BeginInvoke(new Action(() => Descendants(form).OfType<Button>().Single(b => b.Name == button || b.Text == button).PerformClick()));
            }

            /// <summary>
            /// Throws from a window's paint event, as from any event on the main thread (Mono keeps an
            /// exception that a BeginInvoke callback throws for EndInvoke). The program's log is
            /// watched from here on.
            /// </summary>
            public void ThrowOnTheMainThread(string message)
            {
                NLog.LogManager.Configuration.AddRuleForAllLevels(_log);
                NLog.LogManager.ReconfigExistingLoggers();
                var main = Find(nameof(CSMDIParent));
                main.BeginInvoke(new Action(() =>
                {
                    var window = new Form { ShowInTaskbar = false };
                    window.Paint += (sender, e) =>
                    {
                        if (!window.Disposing && window.Tag == null)
                        {
                            window.Tag = message;
                            window.BeginInvoke(new Action(window.Dispose));
                            throw new InvalidOperationException(message);
                        }
                    };
                    window.Show();
                }));
            }

            public string[] Log() => _log.Logs.ToArray();

            private static Form Find(string typeName)
            {
                return System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
            }

            private static Control[] Descendants(Control control)
            {
                return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
            }
        }
    }
}
