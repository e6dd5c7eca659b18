using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NLog.Targets;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Application;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Components;
using VALNEVIK.Huxley.UI.Model.Facades.Library;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// The menus of the main window, clicked in the running program with an online company file
    /// of Australia open, as a user opens one of an earlier version: Welcome, the library browser,
    /// the upgrade (which passes over the entitlement check), the login. One test opens an
    /// offline copy of the same company in its place.
    /// </summary>
    public class MenuTests : IClassFixture<MenuTests.ProgramWithCompanyFile>
    {
        private readonly MenuProbe _probe;
        private readonly string _offlineCopy;

        public MenuTests(ProgramWithCompanyFile program)
        {
            _probe = program.Probe;
            _offlineCopy = program.OfflineCopy;
        }

        [Fact]
        public void AMenuItemOpensItsScreenWithItsEntityInfo()
        {
            Assert.Contains("view TransactionJournal: Edit mode: Add; Parameters: Accounts", _probe.Click("transactionJournalAccountsToolStripMenuItem"));
            Assert.Contains("dialog Preferences: Edit mode: Edit; Parameters: (none)", _probe.Click("preferencesToolStripMenuItem"));
        }

        [Fact]
        public void AFileNeedingItemWithNoFileOpenAsksForOneAndOpensOnceItIs()
        {
            _probe.CloseCompanyFile();

            // The file is picked and opened as File › Open does: its offline copy, picked with
            // Browse, opens; the online file, of this version by now, is refused its entitlement,
            // and on the Welcome window that follows the user opens the copy from the recent files;
            // so too after a damaged file is picked.
            var damagedFile = Path.Combine(Path.GetDirectoryName(_offlineCopy), "Damaged.myox");
            File.WriteAllText(damagedFile, "{");
            var shown = _probe.Click("accountsDropItem", answer: DialogResult.OK, browse: _offlineCopy);
            _probe.CloseCompanyFile();
            var refused = _probe.Click("accountsDropItem", answer: DialogResult.OK);
            _probe.CloseCompanyFile();
            var damaged = _probe.Click("accountsDropItem", answer: DialogResult.OK, browse: damagedFile);

            Assert.StartsWith("message Company file", shown[0]);
            Assert.StartsWith("dialog LibraryBrowser", shown[1]);
            Assert.StartsWith("dialog UserLoginForm", shown[2]);
            Assert.Contains("view GeneralLedgerControlCard: Edit mode: Unspecified; Parameters: (none)", shown);
            Assert.StartsWith("message Company file", refused[0]);
            Assert.StartsWith("message Can't open the company file The licence server could not confirm", refused[3]);
            Assert.StartsWith("dialog Welcome", refused[4]);
            Assert.Contains("view GeneralLedgerControlCard: Edit mode: Unspecified; Parameters: (none)", refused);
            Assert.StartsWith("message Unable to perform this action The company file is damaged", damaged[2]);
            Assert.StartsWith("dialog Welcome", damaged[3]);
            Assert.Contains("view GeneralLedgerControlCard: Edit mode: Unspecified; Parameters: (none)", damaged);
        }

        [Theory]
        [InlineData("findTransactionsAccountsToolStripMenuItem", true, "view FindTransactions: Edit mode: Unspecified; Parameters: Accounts, Purchase")]
        [InlineData("processPayrollToolStripMenuItem", false, "message Payroll isn't set up")]
        [InlineData("enterTimesheetPayrollToolStripMenuItem", false, "message Payroll isn't set up")]
        [InlineData("changeProductToolStripMenuItem", false, "dialog ChangeProductLevel: Edit mode: Edit; Parameters: (none)")]
        [InlineData("manageBankFeedsMenuItem", false, "view BankFeedsCentre: Edit mode: Unspecified; Parameters: (none)")]
        [InlineData("InTraySpendMoneyToolStripMenuItem", false, "view InTray: Edit mode: Unspecified; Parameters: SpendMoney")]
        [InlineData("rollBackAFinancialYearMenuItem", false, "dialog RollBackFinancialYear: Edit mode: Unspecified; Parameters: (none)")]
        [InlineData("superannuationFundsDropItem", false, "view ManageSuperannuationFunds: Edit mode: Add; Parameters: (none)")]
        [InlineData("receiveItemsToolStripMenuItem", false, "view PurchaseOrders: Edit mode: Add; Parameters: PurchaseOrderTransaction")]
        [InlineData("customiseFormsToolStripMenuItem", false, "window Customise Forms")]
        public void EachSpecialCaseOfTheLauncherReachableFromAMenuReachesItsCode(string item, bool withControl, string expected)
        {
            // Find Transactions with Ctrl opens on the page of the command centre the user is in.
            _probe.Click("commandCentrePurchasesToolStripMenuItem");

            Assert.Contains(_probe.Click(item, withControl), shown => shown.StartsWith(expected));
        }

        [Theory]
        [InlineData("tsiServicesVisitTheVALNEVIKHomePage", "browser https://vendor.example/au/")]
        [InlineData("tsiServicesMyValnevikYourSelfServicePortal", "browser https://vendor.example/au/my-account?businessId=" + ProgramWithCompanyFile.DataFileGuid)]
        public void AServicesLinkOpensTheRegionsAddress(string item, string expected)
        {
            Assert.Contains(expected, _probe.Click(item));
        }

        /// <summary>
        /// The program in a domain of its own, its cloud stand-in in a folder of the test's, with
        /// the company file open. Links open through a web browser stand-in on the PATH, if at all.
        /// </summary>
        public class ProgramWithCompanyFile : ProgramTests, IDisposable
        {
            public const string DataFileGuid = "5e1f0c2a-7b1d-4e55-9a43-0d2f6c8b9e10";
            private readonly string _folder = Path.Combine(Path.GetTempPath(), "HuxleyMenus" + Guid.NewGuid().ToString("N"));

            public ProgramWithCompanyFile()
            {
                Directory.CreateDirectory(Path.Combine(_folder, "bin"));
                File.WriteAllText(Path.Combine(_folder, "bin", "xdg-open"), "#!/bin/sh\n");
                Process.Start("chmod", "+x " + Path.Combine(_folder, "bin", "xdg-open")).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", Path.Combine(_folder, "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
                var document = new Cloud.CompanyFileDocument
                {
                    DataFileGuid = new Guid(DataFileGuid),
                    DisplayName = "Clearwater",
                    CompanyName = "Clearwater Ltd",
                    Version = Older,
                    ProductCode = "MD",
                    ComplianceRegion = "AU",
                    SerialNumber = "612345678901",
                    Users = { new Cloud.CompanyFileUser { UserName = "Administrator", Password = string.Empty, Entitlements = Enum.GetNames(typeof(SystemEntitlementId)).ToList() } }
                };
                new Cloud.CompanyFileStore(Path.Combine(_folder, "CompanyFiles")).Create(document);
                document.Version = ProgramVersion.ToString(2);
                document.IsOnline = false;
                OfflineCopy = Path.Combine(_folder, "Clearwater.myox");
                Cloud.CompanyFileStore.WriteFile(OfflineCopy, document);

                Probe = Start<MenuProbe>(WriteCloudConfiguration(_folder, "tester"));
                WaitFor(Probe.MainWindowUnderWelcome, "The Welcome window did not open.");

                Probe.Click("openButton", answer: DialogResult.Yes);
                Assert.True(Probe.HasOpenCompanyFile(), "The company file did not open.");
            }

            public MenuProbe Probe { get; }

            /// <summary>The same company in an offline file of this version.</summary>
            public string OfflineCopy { get; }

            public void Dispose()
            {
                Probe.Exit();
                ProgramThread.Join(TimeSpan.FromSeconds(30));
                Directory.Delete(_folder, true);
            }
        }
    }

    /// <summary>
    /// Clicks in the program, from inside its domain, and tells what each click showed: the views
    /// and windows it opened (then closed), the dialogs and messages (answered), the web pages.
    /// </summary>
    public class MenuProbe : WindowProbe
    {
        private const int VkControl = 0x11;
        private readonly MemoryTarget _browser = new MemoryTarget { Name = "browser", Layout = "${message}" };

        private static CSMDIParent Main => (CSMDIParent)Find(nameof(CSMDIParent));

        /// <summary>
        /// Clicks the main window's item of that field name (or the Welcome window's button) with
        /// Ctrl held or not; message boxes are answered with answer, the library browser opens its
        /// first file (or, as its Browse does, the file at browse), the Welcome window its first
        /// recent file, the login logs in and other dialogs are closed.
        /// </summary>
        public string[] Click(string name, bool withControl = false, DialogResult answer = DialogResult.Cancel, string browse = null)
        {
            var shown = new List<string>();
            if (NLog.LogManager.Configuration.FindTargetByName("browser") == null)
            {
                NLog.LogManager.Configuration.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Info, _browser, "*Win32Wrapper");
                NLog.LogManager.ReconfigExistingLoggers();
            }

            _browser.Logs.Clear();
            var main = Main;
            var timer = (System.Windows.Forms.Timer)main.Invoke(new Func<System.Windows.Forms.Timer>(() =>
            {
                var before = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
                var answering = new System.Windows.Forms.Timer { Interval = 100, Tag = before };
                answering.Tick += (sender, e) => Answer(shown, before, answer, browse);
                answering.Start();
                return answering;
            }));
            main.Invoke(new Action(() =>
            {
                SetControlKey(withControl);
                try
                {
                    var item = typeof(CSMDIParent).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(main) as ToolStripItem;
                    if (item != null)
                    {
                        item.PerformClick();
                    }
                    else
                    {
                        Find("WelcomeForm").Controls.Find(name, false).OfType<Button>().Single().PerformClick();
                    }
                }
                finally
                {
                    SetControlKey(false);
                }
            }));

            // Done once no dialog has shown for a while.
            for (var quiet = 0; quiet < 5; quiet++)
            {
                Thread.Sleep(300);
                if ((bool)main.Invoke(new Func<bool>(() => System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Modal && !((List<Form>)timer.Tag).Contains(f)))))
                {
                    quiet = -1;
                }
            }

            main.Invoke(new Action(() =>
            {
                timer.Stop();
                var before = (List<Form>)timer.Tag;
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(before).ToList())
                {
                    shown.Add(form is ViewForm view ? "view " + Describe(view) : "window " + form.Text + Selected(form));
                    form.Close();
                }
            }));
            shown.AddRange(_browser.Logs.Select(line => line.Replace("Web browser: opening ", "browser ")));
            return shown.ToArray();
        }

        /// <summary>Closes the company file as the program does, its views first.</summary>
        public void CloseCompanyFile()
        {
            Main.Invoke(new Action(() =>
            {
                var controller = typeof(CSMDIParent).GetField("_controller", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
                controller.GetType().GetMethod("CloseCompanyFile").Invoke(controller, new object[] { false, false, false });
            }));
        }

        public void Exit()
        {
            Main.BeginInvoke(new Action(System.Windows.Forms.Application.Exit));
        }

        private static void Answer(List<string> shown, List<Form> before, DialogResult answer, string browse)
        {
            var dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !before.Contains(f) && !shown.Contains(Key(f)));
            if (dialog == null)
            {
                return;
            }

            shown.Add(Key(dialog));
            switch (dialog.Name)
            {
                case "LibraryBrowser" when browse != null:
                    dialog.GetType().GetMethod("Choose", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { new UILibraryBrowserResult { FileName = browse, IsLocalAccessMode = true } });
                    break;
                case "LibraryBrowser":
                    var files = (ListView)dialog.Controls.Find("files", false).Single();
                    files.Items[0].Selected = true;
                    dialog.Controls.Find("openButton", false).OfType<Button>().Single().PerformClick();
                    break;
                case "Welcome":
                    ((ListBox)dialog.Controls["recentFiles"]).SelectedIndex = 0;
                    dialog.Controls.Find("openRecentButton", false).OfType<Button>().Single().PerformClick();
                    break;
                case "UserLoginForm":
                    dialog.Controls.Find("okButton", false).OfType<Button>().Single().PerformClick();
                    break;
                default:
                    dialog.DialogResult = dialog is ViewForm ? DialogResult.Cancel : answer;
                    break;
            }
        }

        private static string Key(Form dialog)
        {
            return dialog is ViewForm view ? "dialog " + Describe(view)
                : "message " + string.Join(" ", new[] { dialog.Text }.Concat(Descendants(dialog).OfType<Label>().Select(label => label.Text)).Where(text => !string.IsNullOrEmpty(text)));
        }

        /// <summary>The screen's name and what the generic view shows of its entity information.</summary>
        private static string Describe(ViewForm view)
        {
            var lines = (view.Controls.Find("entityInfoText", false).SingleOrDefault()?.Text ?? string.Empty).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            return view.Name + ": " + string.Join("; ", lines.Skip(2));
        }

        private static string Selected(Form window)
        {
            return window.Controls.Find("entries", false).OfType<ListBox>().Select(list => ": " + list.SelectedItem).SingleOrDefault();
        }

        /// <summary>Holds Ctrl down as far as the program can tell, in Mono's record of the keyboard.</summary>
        private static void SetControlKey(bool down)
        {
            var xplatUi = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            var keyboard = xplatUi.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
            var keyStates = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            keyStates[VkControl] = (byte)(down ? 0x80 : 0);
        }
    }
}
