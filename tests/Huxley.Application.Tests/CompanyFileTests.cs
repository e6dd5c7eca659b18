using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.API.Enums;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// Company files of a cloud folder of each test's own, opened from the program's start.
    /// </summary>
    public class CompanyFileTests : ProgramTests, IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HuxleyCompanyFiles" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TheWelcomeLoopOpensTheAutoLaunchedFilesLoginWithoutTheDialogAndRefusesAWrongPassword()
        {
            var probe = Start<CompanyFileProbe>(MakeCloud(Older, out var fileId), "-f", "valnevik-arl://cloud.valnevik.com/" + fileId);
            probe.ClickMessageButton("Yes");
            WaitFor(() => probe.IsOpen("UserLoginForm"), "The login did not open.");
            Assert.False(probe.IsOpen("WelcomeForm"));

            probe.Type("UserLoginForm", "userName", "Clerk");
            probe.Type("UserLoginForm", "password", "wrong");
            probe.Click("UserLoginForm", "okButton");
            Assert.Equal("The user ID or password is incorrect.", WaitFor(() => probe.TextOf("UserLoginForm", "error"), "No error shown."));
            Assert.False(probe.HasOpenCompanyFile());

            // Cancelled, the login leaves no file open, so the loop shows the Welcome window. So
            // it does after a cancelled wizard, without a second loop that would outlive Exit.
            probe.Click("UserLoginForm", "cancelButton");
            WaitFor(() => probe.IsOpen("WelcomeForm"), "The Welcome window did not open.");
            probe.Click("WelcomeForm", "createButton");
            WaitFor(() => probe.IsOpen("NewCompanyFileWizardForm"), "The wizard did not open.");
            probe.Click("NewCompanyFileWizardForm", "cancelButton");
            WaitFor(() => !probe.IsOpen("NewCompanyFileWizardForm") && probe.IsOpen("WelcomeForm"), "The Welcome window did not return.");
            probe.Click("WelcomeForm", "exitButton");
            AssertEnds();
        }

        [Fact]
        public void AFileOpenedFromTheLibraryBrowserLogsInWithMenusForItsProductRegionAndUser()
        {
            var probe = Start<CompanyFileProbe>(MakeCloud(Older, out _));
            WaitFor(() => probe.IsOpen("WelcomeForm"), "The Welcome window did not open.");
            probe.Click("WelcomeForm", "openButton");
            WaitFor(() => probe.IsOpen("LibraryBrowserForm"), "The library browser did not open.");
            Assert.Equal("Kea Traders", probe.OpenFirstLibraryFile());
            probe.ClickMessageButton("Yes");

            WaitFor(() => probe.IsOpen("UserLoginForm"), "The login did not open.");
            probe.Type("UserLoginForm", "userName", "clerk");
            probe.Type("UserLoginForm", "password", "Clerk");
            probe.Click("UserLoginForm", "okButton");
            var mainWindow = WaitFor(probe.MainWindowWithFile, "The file did not open.");

            // An NZ file of the narrowest product hides the command centres it lacks; the user
            // without the banking right sees Banking disabled.
            Assert.Equal("VALNEVIK AccountRight - Kea Traders Limited", mainWindow[0]);
            Assert.Equal(new[] { "&Accounts", "&Banking (disabled)", "&Sales", "Card &File" }, mainWindow.Skip(1).ToArray());

            // Exit with the views open asks once, and Yes closes them and ends the program.
            probe.Click(nameof(CSMDIParent), null);
            Assert.StartsWith("Some windows are still open.", WaitFor(probe.MessageText, "Exit did not ask."));
            probe.ClickMessageButton("Yes");
            AssertEnds();
        }

        [Fact]
        public void AFileOfThisVersionIsRefusedItsEntitlementOnceSignedInAndTheWelcomeWindowReturns()
        {
            var probe = Start<CompanyFileProbe>(MakeCloud(ProgramVersion.ToString(2), out _));
            WaitFor(() => probe.IsOpen("WelcomeForm"), "The Welcome window did not open.");
            probe.Click("WelcomeForm", "openButton");
            WaitFor(() => probe.IsOpen("LibraryBrowserForm"), "The library browser did not open.");
            probe.OpenFirstLibraryFile();
            SignIn(probe);

            Assert.Equal("The licence server could not confirm that tester is entitled to use this company file.", WaitFor(probe.MessageText, "No message shown."));
            probe.ClickMessageButton("OK");
            WaitFor(() => probe.IsOpen("WelcomeForm"), "The Welcome window did not open.");
            Assert.False(probe.IsOpen("UserLoginForm"));
            Assert.False(probe.HasOpenCompanyFile());
            probe.Click("WelcomeForm", "exitButton");
            AssertEnds();
        }

        [Fact]
        public void AFileOfANewerVersionIsNotOpenedAndTheUserIsToldToUpdate()
        {
            var newer = new Version(ProgramVersion.Major + 1, 0).ToString(2);
            var probe = Start<CompanyFileProbe>(MakeCloud(newer, out var fileId), "-f", "valnevik-arl://cloud.valnevik.com/" + fileId);

            var message = WaitFor(probe.MessageText, "No message shown.");
            Assert.Contains("newer version than " + ProgramVersion.ToString(2), message);
            WaitFor(() => !probe.IsOpen("WorkingScreenForm"), "The working screen stays over the message.");
            probe.ClickMessageButton("Close");
            WaitFor(() => probe.IsOpen("WelcomeForm"), "The Welcome window did not open.");
            Assert.False(probe.HasOpenCompanyFile());
            probe.Click("WelcomeForm", "exitButton");
            AssertEnds();
        }

        /// <summary>
        /// A cloud folder with an NZ company file of product AB, whose user Clerk (password "Clerk")
        /// holds every right but banking; returns a copy of the program's settings that points at it.
        /// </summary>
        private string MakeCloud(string version, out Guid fileId)
        {
            var user = new CompanyFileUser { UserName = "Clerk", Password = "Clerk" };
            user.Entitlements.AddRange(Enum.GetNames(typeof(SystemEntitlementId)).Where(name => name != nameof(SystemEntitlementId.UsingBankingWindows)));
            var document = new CompanyFileDocument
            {
                DisplayName = "Kea Traders", CompanyName = "Kea Traders Limited", Version = version, ProductCode = "AB", ComplianceRegion = "NZ", SerialNumber = "612345678901"
            };
            document.Users.Add(user);
            fileId = new CompanyFileStore(Path.Combine(_folder, "CompanyFiles")).Create(document).Id;

            return WriteCloudConfiguration(_folder, "tester");
        }
    }

    /// <summary>
    /// Reads and drives the program's dialogs from inside its domain. Clicks are posted, so that a
    /// dialog which the click opens does not hold the test.
    /// </summary>
    public class CompanyFileProbe : WindowProbe
    {
        /// <summary>Whether a form of the type shows.</summary>
        public bool IsOpen(string typeName)
        {
            return Find(typeName)?.Visible == true;
        }

        public void Type(string typeName, string controlName, string text)
        {
            var form = Find(typeName);
            form.Invoke(new Action(() => form.Controls[controlName].Text = text));
        }

        /// <summary>The control's text; null while it has none.</summary>
        public string TextOf(string typeName, string controlName)
        {
            var form = Find(typeName);
            return (string)form.Invoke(new Func<string>(() => string.IsNullOrEmpty(form.Controls[controlName].Text) ? null : form.Controls[controlName].Text));
        }

        /// <summary>Clicks the button; with no button named, closes the form.</summary>
        public void Click(string typeName, string buttonName)
        {
            var form = Find(typeName);
            form.BeginInvoke(new Action(() =>
            {
                if (buttonName == null)
                {
                    form.Close();
                }
                else
                {
                    ((Button)form.Controls[buttonName]).PerformClick();
                }
            }));
        }

        /// <summary>Opens the first file that the library browser lists; returns its name.</summary>
        public string OpenFirstLibraryFile()
        {
            var browser = Find("LibraryBrowserForm");
            var name = (string)browser.Invoke(new Func<string>(() =>
            {
                var files = (ListView)browser.Controls["files"];
                files.Items[0].Selected = true;
                return files.Items[0].Text;
            }));
            Click("LibraryBrowserForm", "openButton");
            return name;
        }

        /// <summary>
        /// Once a file is open and its views show, the main window's title and the command
        /// centres that its menu shows (marked when disabled); else null.
        /// </summary>
        public string[] MainWindowWithFile()
        {
            var main = (CSMDIParent)Find(nameof(CSMDIParent));
            return (string[])main.Invoke(new Func<string[]>(() =>
            {
                // The views open last, once the menus are set up for the file.
                if (main.UIViewPresenter.ActiveCompanyFile == null || main.MdiChildren.Length == 0)
                {
                    return null;
                }

                var commandCentres = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Command Centres");
                return new[] { main.Text }.Concat(commandCentres.DropDownItems.OfType<ToolStripMenuItem>()
                    .Where(i => i.Available)
                    .Select(i => i.Enabled ? i.Text : i.Text + " (disabled)")).ToArray();
            }));
        }

        /// <summary>The text of the message box that is open; else null.</summary>
        public string MessageText()
        {
            var message = Find("MessageBoxAlert");
            return message == null ? null : (string)message.Invoke(new Func<string>(() => string.Join(" ", Descendants(message).OfType<Label>().Select(l => l.Text))));
        }

        /// <summary>
        /// Clicks the message box's button with the text, once a message box shows it; fails when
        /// none does.
        /// </summary>
        public void ClickMessageButton(string text)
        {
            for (var wait = 0; wait < 300; wait++)
            {
                var message = Find("MessageBoxAlert");
                if (message != null && (bool)message.Invoke(new Func<bool>(() => Descendants(message).OfType<Button>().Any(b => b.Text == text))))
                {
                    message.BeginInvoke(new Action(() => Descendants(message).OfType<Button>().Single(b => b.Text == text).PerformClick()));
                    return;
                }

                Thread.Sleep(200);
            }

            throw new InvalidOperationException("No message box showed the button " + text + ".");
        }
    }
}
