using System;
using System.Linq;
using System.Windows.Forms;
using NLog.Targets;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The program started with a command line, as StartupTests starts it. (An online file named on
    /// the command line is opened in CompanyFileTests.)
    /// </summary>
    public class FatalErrorAndCommandLineTests : ProgramTests
    {
        [Theory]
        [InlineData("Unable to perform this action: The command line is not in the right format.", "Clearwater.myox")]
        [InlineData("Can't open the company file: The command line option -x is not supported.", "-x", "Clearwater.myox")]
        [InlineData("Offline company files can't be opened this way: Offline company files can no longer", "-ImportAssist", "payments.txt")]
        [InlineData("Offline company files can't be opened this way: Offline company files can no longer", "-f", "valnevik-ar://server/Default/Clearwater.myox")]
        public void ACommandLineThatNamesNoOnlineFileIsAnsweredWithAnAlertAboveTheWorkingScreenBeforeTheWelcomeWindow(string alert, params string[] args)
        {
            var probe = Start<FatalErrorProbe>(StartupTests.Executable + ".config", args);

            Assert.StartsWith(alert, WaitFor(probe.Alert));
            // The working screen, which stays above other windows, has ended under the alert.
            WaitFor(() => probe.IsOpen("WorkingScreenForm") ? null : probe.Alert());
            probe.ClickMessageButton("Close");
            WaitFor(probe.MainWindowUnderWelcome);
            probe.ClickWelcomeExit();
            AssertEnds();
        }

        [Fact]
        public void AnExceptionOnTheMainThreadShowsTheCrashReportWithTheEmailChoiceAndIsLoggedAsAGeneralCrash()
        {
            var probe = Start<FatalErrorProbe>(StartupTests.Executable + ".config");
            WaitFor(probe.MainWindowUnderWelcome);

            probe.ThrowOnTheMainThread("The sales register could not be read.");

            // The crash came while the working screen showed; it has ended under the report.
            Assert.Equal("AccountRight must close: Yes, No", WaitFor(() => probe.IsOpen("WorkingScreenForm") ? null : probe.CrashReport()));
            Assert.Contains(probe.Log(), l => l.StartsWith("Fatal|GeneralCrashLog|App fatal exception: ") && l.Contains("Message: The sales register could not be read."));
            probe.ClickCrashReport("No");
            probe.ClickWelcomeExit();
            AssertEnds();
        }

        public class FatalErrorProbe : CompanyFileProbe
        {
            private readonly MemoryTarget _log = new MemoryTarget { Name = nameof(FatalErrorProbe), Layout = "${level}|${event-properties:item=log_type}|${message}" };

            /// <summary>The open message box's caption and text; else null.</summary>
            public string Alert()
            {
                var alert = Find("MessageBoxAlert");
                return alert == null ? null : (string)alert.Invoke(new Func<string>(() => alert.Text + ": " + MessageText()));
            }

            /// <summary>The caption and buttons of the system message box that reports a crash; else null.</summary>
            public string CrashReport()
            {
                var report = Find("MessageBoxForm");
                return report == null ? null : (string)report.Invoke(new Func<string>(() => report.Text + ": " + string.Join(", ", report.Controls.OfType<Button>().Select(b => b.Text))));
            }

            public void ClickCrashReport(string button)
            {
                var report = Find("MessageBoxForm");
                report.BeginInvoke(new Action(() => report.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick()));
            }

            /// <summary>
            /// Throws from a window's paint event, as from any event on the main thread (Mono keeps
            /// an exception that a BeginInvoke callback throws for EndInvoke), while the working
            /// screen shows. The program's log is watched from here on.
            /// </summary>
            public void ThrowOnTheMainThread(string message)
            {
                NLog.LogManager.Configuration.AddRuleForAllLevels(_log);
                NLog.LogManager.ReconfigExistingLoggers();
                var main = Find(nameof(CSMDIParent));
                main.BeginInvoke(new Action(() =>
                {
                    ((CSMDIParent)main).UIViewPresenter.StartWorkingScreen();
                    var window = new Form { ShowInTaskbar = false };
                    window.Paint += (sender, e) =>
                    {
                        if (window.Tag == null)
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
        }
    }
}
