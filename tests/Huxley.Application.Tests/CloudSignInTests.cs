using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NLog.Targets;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The program runs in a domain of its own with a configuration of the test's, its data folder
    /// (XDG_DATA_HOME) and cloud folder in a temporary folder that holds one online company file
    /// in its recent files, and an offline one that the tests needing it move online.
    /// </summary>
    public class CloudSignInTests : ProgramTests, IDisposable
    {
        private const string FileId = "6a1f3c2e-0000-4000-8000-00000000c10d";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "HuxleyCloud" + Guid.NewGuid().ToString("N"));
        private readonly string _previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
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
            var relay = new ProcessStartInfo("mono", "\"" + StartupTests.Executable + "\" \"" + redirect + "\"") { UseShellExecute = false };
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
            probe.ClickMessageButton("Log out");
            // Keeping the open windows keeps the file open and the user signed in.
            probe.ClickMessageButton("No");
            WaitFor(() => !probe.IsOpen("MessageBoxAlert"), "The open windows' question did not close.");
            Assert.Equal("Signed in as pat@example.com", probe.StatusText());
            Assert.True(probe.HasOpenCompanyFile());
            Assert.False(probe.IsOpen("WelcomeForm"));

            probe.ClickMenuItem("tsiSignOutFromCloud");
            probe.ClickMessageButton("Log out");
            probe.ClickMessageButton("Yes");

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
            probe.ClickMessageButton("Yes");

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
            CloseUntilEnded(_probe);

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
            Cloud.CompanyFileStore.WriteFile(offlineFile, new Cloud.CompanyFileDocument
            {
                Id = Guid.NewGuid(), DisplayName = "Harbour", Version = "1.0", ProductCode = "HuxleyAccrual", ComplianceRegion = "AU", SerialNumber = "612345678901", IsOnline = false,
                Users = { new Cloud.CompanyFileUser { UserName = "Administrator", Password = string.Empty } }
            });
            var probe = Start(sso: false, lockAfterSeconds: lockAfterSeconds);
            probe.Click("WelcomeForm", "uploadButton");
            WaitFor(() => probe.IsOpen("OpenNetworkCompanyFileForm"), "Move an offline file online did not ask for the file.");
            probe.Type("OpenNetworkCompanyFileForm", "companyFile", offlineFile);
            probe.Click("OpenNetworkCompanyFileForm", "actionButton");
            SignIn(probe, "pat@example.com");
            WaitFor(() => probe.IsOpen("MessageBoxAlert"), "Going online did not end.");
            probe.ClickMessageButton("Open my company file");
            WaitFor(() => probe.IsOpen("UserLoginForm"), "The file's login did not open.");
            probe.LogInToFile("Administrator");
            WaitFor(() => probe.LoggedAddress("Company File: login completed.") != null, "The online file did not open.");
            return probe;
        }

        /// <summary>Starts the program at its Welcome window with SSO on or off and the lock threshold given.</summary>
        private CloudProbe Start(bool sso, int lockAfterSeconds = 1800)
        {
            _probe = Start<CloudProbe>(WriteCloudConfiguration(Path.Combine(_folder, "cloud"), sso: sso, lockAfterSeconds: lockAfterSeconds));
            _probe.CaptureLog();
            WaitFor(_probe.MainWindowUnderWelcome, "The Welcome window did not open.");
            return _probe;
        }
    }

    /// <summary>
    /// Drives the cloud sign-in and reads the program's log and status strip from inside its
    /// domain, besides what LifecycleProbe drives.
    /// </summary>
    public class CloudProbe : LifecycleProbe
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

        /// <summary>Opens the first recent file on the Welcome window.</summary>
        public void OpenRecentFile()
        {
            var welcome = Find("WelcomeForm");
            welcome.Invoke(new Action(() => ((ListBox)welcome.Controls["recentFiles"]).SelectedIndex = 0));
            Click("WelcomeForm", "openRecentButton");
        }

        public void LogInToFile(string userName)
        {
            Type("UserLoginForm", "userName", userName);
            Click("UserLoginForm", "okButton");
        }

        /// <summary>The status strip's sign-in text.</summary>
        public string StatusText()
        {
            var main = Find(nameof(CSMDIParent));
            return (string)main.Invoke(new Func<string>(() => main.Controls.OfType<StatusStrip>().Single().Items["toolStripStatusLabel3"].Text));
        }

        public void SignInToCloud(string userName)
        {
            var main = (CSMDIParent)Find(nameof(CSMDIParent));
            main.Invoke(new Action(() => main.Application.CloudContext.CloudSignIn(userName, Guid.NewGuid())));
        }

        /// <summary>Hands the main window a WM_COPYDATA message with the text, as another instance sends it; its answer.</summary>
        public int SendCopyData(string text)
        {
            var main = Find(nameof(CSMDIParent));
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
    }
}
