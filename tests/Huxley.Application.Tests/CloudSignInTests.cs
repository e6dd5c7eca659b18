using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NLog.Targets;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class CloudSignInCollection
    {
        public const string Name = "Cloud sign-in";
    }

    /// <summary>
    /// The program runs in a domain of its own with a configuration of the test's, its data folder
    /// (XDG_DATA_HOME) and cloud folder in a temporary folder that holds one online company file
    /// in its recent files.
    /// </summary>
    [Collection(CloudSignInCollection.Name)]
    public class CloudSignInTests : IDisposable
    {
        private static readonly string Executable = StartupTests.Executable;
        private const string FileId = "6a1f3c2e-0000-4000-8000-00000000c10d";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "HuxleyCloud" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private Thread _program;
        private Exception _failure;
        private CloudProbe _probe;

        public CloudSignInTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "cloud", "CompanyFiles"));
            Directory.CreateDirectory(Path.Combine(_folder, "data", "VALNEVIK", "Huxley"));
            File.WriteAllText(Path.Combine(_folder, "cloud", "CompanyFiles", FileId + ".json"),
                "{\"Id\":\"" + FileId + "\",\"DataFileGuid\":\"" + FileId + "\",\"DisplayName\":\"Clearwater Traders\",\"Version\":\"1.0\",\"ProductCode\":\"HuxleyAccrual\",\"ComplianceRegion\":\"AU\",\"IsOnline\":true,\"Users\":[{\"UserName\":\"Administrator\",\"Password\":\"\"}]}");
            File.WriteAllText(Path.Combine(_folder, "data", "VALNEVIK", "Huxley", "MRU.json"),
                "[{\"CompanyFileName\":\"CLOUD:" + FileId + "\",\"CompanyFileDisplayName\":\"Clearwater Traders\"}]");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_folder, "data"));
        }

        [Fact]
        public void SsoSignInCompletesThroughARelayedCallback()
        {
            var probe = Start(sso: true);
            probe.OpenRecentFile();
            string authoriseUrl = null;
            WaitFor(() => probe.IsOpen("SsoLoginProgressDialog") && (authoriseUrl = probe.LoggedAddress("https://signin.example/")) != null, "The sign-in did not go to the browser.");

            // Plays the browser: the sign-in page sends it to the redirect address, which the OS
            // hands to a new instance of the program.
            var redirect = new Cloud.IdentityProvider(Path.Combine(_folder, "cloud", "SignIn")).Authorise(
                Uri.UnescapeDataString(Regex.Match(authoriseUrl, "[?&]redirect_uri=([^&]*)").Groups[1].Value),
                Uri.UnescapeDataString(Regex.Match(authoriseUrl, "[?&]state=([^&]*)").Groups[1].Value),
                "pat@example.com");
            var relay = new ProcessStartInfo("mono", "\"" + Executable + "\" \"" + redirect + "\"") { UseShellExecute = false };
            using (var process = Process.Start(relay))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }

            WaitFor(() => !probe.IsOpen("SsoLoginProgressDialog") && probe.StatusText() == "Signed in as pat@example.com", "The waiting instance did not sign in.");
        }

        [Fact]
        public void SignOutClosesTheOnlineFile()
        {
            var probe = OpenOnlineFile(lockAfterSeconds: 1800);
            probe.ClickMenuItem("tsiSignOutFromCloud");
            WaitFor(() => probe.IsOpen("MessageBoxAlert"), "Signing out did not warn about the open online file.");
            probe.ClickButton("MessageBoxAlert", "Log out");
            probe.ClickButton("MessageBoxAlert", "Yes");

            WaitFor(() => probe.IsOpen("WelcomeForm"), "Signing out did not return to Welcome.");
            Assert.False(probe.HasOpenCompanyFile());
            Assert.Equal("Not signed in", probe.StatusText());
        }

        [Fact]
        public void TheLockScreenOpensAfterTheThresholdAndLogoutReturnsToWelcome()
        {
            var probe = OpenOnlineFile(lockAfterSeconds: 4);
            WaitFor(() => probe.IsOpen("LockScreenForm"), "The lock screen did not open.");
            probe.Click("LockScreenForm", "logoutButton");
            probe.ClickButton("MessageBoxAlert", "Yes");

            WaitFor(() => !probe.IsOpen("LockScreenForm") && probe.IsOpen("WelcomeForm"), "Logout did not return to Welcome.");
            Assert.False(probe.HasOpenCompanyFile());
            Assert.Equal("Not signed in", probe.StatusText());
        }

        [Fact]
        public void CompareUserAnswersWhetherTheSameCloudUserIsSignedIn()
        {
            var probe = Start(sso: true);
            Assert.Equal(-1, probe.SendCopyData("COMPARE_USER:pat@example.com"));

            probe.SignInToCloud("pat@example.com");
            Assert.Equal(0, probe.SendCopyData("COMPARE_USER:pat@example.com"));
            Assert.Equal(1, probe.SendCopyData("COMPARE_USER:sam@example.com"));
        }

        public void Dispose()
        {
            // The user leaves as they would: back to the Welcome window, then Exit.
            var stopwatch = Stopwatch.StartNew();
            while (_program != null && !_program.Join(1000))
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), "The program did not end.");
                _probe.TowardsExit();
            }

            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previousDataHome);
            try
            {
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
                // The program's log may still be open; the folder is temporary.
            }
        }

        /// <summary>
        /// Moves an offline file online from the Welcome window, signing in to the cloud (without
        /// SSO), and opens it ("Open my company file", which passes over the entitlement check that
        /// refuses an online file opened from the Welcome window), logging in to the file.
        /// </summary>
        private CloudProbe OpenOnlineFile(int lockAfterSeconds)
        {
            var offlineFile = Path.Combine(_folder, "Harbour.myox");
            File.WriteAllText(offlineFile, "{\"Id\":\"" + Guid.NewGuid() + "\",\"DisplayName\":\"Harbour\",\"Version\":\"1.0\",\"ProductCode\":\"HuxleyAccrual\",\"ComplianceRegion\":\"AU\",\"SerialNumber\":\"612345678901\",\"IsOnline\":false,\"Users\":[{\"UserName\":\"Administrator\",\"Password\":\"\"}]}");
            var probe = Start(sso: false, lockAfterSeconds: lockAfterSeconds);
            probe.Click("WelcomeForm", "uploadButton");
            WaitFor(() => probe.IsOpen("OpenNetworkCompanyFileForm"), "Move an offline file online did not ask for the file.");
            probe.Type("OpenNetworkCompanyFileForm", "companyFile", offlineFile);
            probe.Click("OpenNetworkCompanyFileForm", "actionButton");
            WaitFor(() => probe.IsOpen("CloudSignInDialog"), "Going online did not ask for the account.");
            probe.SignIn("pat@example.com");
            WaitFor(() => probe.IsOpen("MessageBoxAlert"), "Going online did not end.");
            probe.ClickButton("MessageBoxAlert", "Open my company file");
            WaitFor(() => probe.IsOpen("UserLoginForm"), "The file's login did not open.");
            probe.LogInToFile("Administrator");
            WaitFor(() => probe.LoggedAddress("Company File: login completed.") != null, "The online file did not open.");
            return probe;
        }

        /// <summary>Starts the program at its Welcome window with SSO on or off and the lock threshold given.</summary>
        private CloudProbe Start(bool sso, int lockAfterSeconds = 1800)
        {
            var config = File.ReadAllText(Executable + ".config")
                .Replace("key=\"IsSsoEnabled\" value=\"false\"", "key=\"IsSsoEnabled\" value=\"" + (sso ? "true" : "false") + "\"")
                .Replace("timeOutThresholdInSeconds=\"1800\"", "timeOutThresholdInSeconds=\"" + lockAfterSeconds + "\"")
                .Replace("key=\"CloudFolder\" value=\"\"", "key=\"CloudFolder\" value=\"" + Path.Combine(_folder, "cloud") + "\"");
            var configFile = Path.Combine(_folder, "Huxley.Application.exe.config");
            File.WriteAllText(configFile, config);

            var domain = StartupTests.StartProgram(configFile, ex => _failure = ex, out _program);
            _probe = (CloudProbe)domain.CreateInstanceAndUnwrap(typeof(CloudProbe).Assembly.FullName, typeof(CloudProbe).FullName);
            _probe.CaptureLog();
            WaitFor(() => _probe.MainWindowUnderWelcome() != null, "The Welcome window did not open.");
            return _probe;
        }

        private void WaitFor(Func<bool> condition, string message)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.Null(_failure);
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(60), message);
                Thread.Sleep(200);
            }
        }
    }

    /// <summary>
    /// Drives the program's windows from inside its domain, on the program's own thread.
    /// </summary>
    public class CloudProbe : WindowProbe
    {
        private readonly MemoryTarget _log = new MemoryTarget { Layout = "${message}" };

        /// <summary>Keeps the program's log lines, where the address a browser is sent to shows.</summary>
        public void CaptureLog()
        {
            var configuration = NLog.LogManager.Configuration ?? new NLog.Config.LoggingConfiguration();
            configuration.AddRuleForAllLevels(_log);
            NLog.LogManager.Configuration = configuration;
        }

        /// <summary>The first address (or text) logged that starts with the text, or null.</summary>
        public string LoggedAddress(string start)
        {
            return _log.Logs.ToList().Select(line => Regex.Match(line, Regex.Escape(start) + @"\S*")).Where(m => m.Success).Select(m => m.Value).FirstOrDefault();
        }


        public bool IsOpen(string typeName)
        {
            return Form(typeName)?.Visible == true;
        }

        /// <summary>Opens the first recent file on the Welcome window.</summary>
        public void OpenRecentFile()
        {
            OnForm("WelcomeForm", welcome =>
            {
                ((ListBox)welcome.Controls.Find("recentFiles", false).Single()).SelectedIndex = 0;
                ((Button)welcome.Controls.Find("openRecentButton", false).Single()).PerformClick();
            });
        }

        public void SignIn(string userName)
        {
            OnForm("CloudSignInDialog", dialog =>
            {
                dialog.Controls.Find("userName", false).Single().Text = userName;
                ((Button)dialog.Controls.Find("signInButton", false).Single()).PerformClick();
            });
        }

        public void Type(string formTypeName, string controlName, string text)
        {
            OnForm(formTypeName, form => form.Controls.Find(controlName, false).Single().Text = text);
        }

        public void LogInToFile(string userName)
        {
            OnForm("UserLoginForm", login =>
            {
                login.Controls.Find("userName", false).Single().Text = userName;
                ((Button)login.Controls.Find("okButton", false).Single()).PerformClick();
            });
        }

        public bool HasOpenCompanyFile()
        {
            var main = (CSMDIParent)Form(nameof(CSMDIParent));
            return (bool)main.Invoke(new Func<bool>(() => main.UIViewPresenter.ActiveCompanyFile != null));
        }

        public void ClickMenuItem(string name)
        {
            OnForm(nameof(CSMDIParent), main => MenuItems(main.MainMenuStrip.Items).Single(i => i.Name == name).PerformClick());
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> MenuItems(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem menu ? MenuItems(menu.DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>Clicks the button with the text, wherever it is on the form, once a form of the type shows it.</summary>
        public void ClickButton(string formTypeName, string text)
        {
            for (var wait = 0; wait < 300; wait++)
            {
                var form = Form(formTypeName);
                if (form != null && (bool)form.Invoke(new Func<bool>(() => Descendants(form).OfType<Button>().Any(b => b.Text == text))))
                {
                    OnForm(formTypeName, shown => Descendants(shown).OfType<Button>().Single(b => b.Text == text).PerformClick());
                    return;
                }

                Thread.Sleep(200);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        public void Click(string formTypeName, string buttonName)
        {
            OnForm(formTypeName, form => ((Button)form.Controls.Find(buttonName, false).Single()).PerformClick());
        }

        /// <summary>The status strip's sign-in text.</summary>
        public string StatusText()
        {
            var main = Form(nameof(CSMDIParent));
            return (string)main.Invoke(new Func<string>(() => main.Controls.OfType<StatusStrip>().Single().Items["toolStripStatusLabel3"].Text));
        }

        public void SignInToCloud(string userName)
        {
            var main = (CSMDIParent)Form(nameof(CSMDIParent));
            main.Invoke(new Action(() => main.Application.CloudContext.CloudSignIn(userName, Guid.NewGuid())));
        }

        /// <summary>Hands the main window a WM_COPYDATA message with the text, as another instance sends it; its answer.</summary>
        public int SendCopyData(string text)
        {
            var main = Form(nameof(CSMDIParent));
            return (int)main.Invoke(new Func<int>(() =>
            {
                var data = Marshal.StringToHGlobalAnsi(text);
                var copyData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(UI.Utilities.User32.COPYDATASTRUCT)));
                try
                {
                    Marshal.StructureToPtr(new UI.Utilities.User32.COPYDATASTRUCT { lpData = data, cbData = text.Length + 1 }, copyData, false);
                    var arguments = new object[] { Message.Create(main.Handle, 0x004A, IntPtr.Zero, copyData) };
                    typeof(CSMDIParent).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, arguments);
                    return (int)((Message)arguments[0]).Result;
                }
                finally
                {
                    Marshal.FreeHGlobal(copyData);
                    Marshal.FreeHGlobal(data);
                }
            }));
        }

        /// <summary>Exit on the Welcome window, or else closes the dialog on top.</summary>
        public void TowardsExit()
        {
            if (IsOpen("WelcomeForm"))
            {
                Click("WelcomeForm", "exitButton");
                return;
            }

            var dialog = OpenForms().LastOrDefault(f => f.Modal);
            dialog?.BeginInvoke(new Action(dialog.Close));
        }

        /// <summary>Runs the action on the form's thread without waiting, as it may open a dialog.</summary>
        private static void OnForm(string typeName, Action<Form> action)
        {
            var form = Form(typeName);
            form.BeginInvoke(new Action(() => action(form)));
        }

        private static Form Form(string typeName)
        {
            return OpenForms().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        /// <summary>The open forms, read from this thread while the program's thread opens and closes them.</summary>
        private static Form[] OpenForms()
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
