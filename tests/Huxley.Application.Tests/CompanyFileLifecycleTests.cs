/*
 * Drives the running program through each company file job, creating, migrating, restoring,
 * backing up and moving files online, and checks both the result on disk and what the login view
 * is given. Each test instance gets its own temporary folder and writes a cloud configuration for
 * it, and the program starts in the constructor before any step. Every step posts a click or a
 * typed text through the probe and then polls until the next form or message shows. Outcomes are
 * read from the login view's parameters, the recent file list and files read back with
 * CompanyFileStore. LifecycleProbe adds combo box selection, menu clicks, file dialog picking and
 * top dialog closing to the probe the other tests use. Dispose calls CloseUntilEnded and only then
 * deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.Components;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Utilities;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    /// <summary>
    /// Creating, migrating, restoring and moving company files online, each from the program's
    /// start as a user does it, on files in a cloud folder and a folder of the test's own. Each
    /// job ends where the program asks the user to log in to the file.
    /// </summary>
    public class CompanyFileLifecycleTests : ProgramTests, IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives 32 hex digits without hyphens, so each test's folder name
        /// is unique. xUnit builds a new instance for every Fact, so no two tests share a folder.
        /// The field initializer runs before the constructor, so the folder exists when the
        /// constructor writes the configuration into it.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HuxleyFiles" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly LifecycleProbe _probe;

        public CompanyFileLifecycleTests()
        {
            // The program starts once per test, with the configuration written for this test's
            // folder. Every Fact therefore begins at the program's start.
            _probe = Start<LifecycleProbe>(WriteCloudConfiguration(_folder));
        }

        /// <summary>
        /// A new store is built on each access, so List and Get read what the CompanyFiles
        /// subfolder holds at that moment, after the program has written to it.
        /// </summary>
        private CompanyFileStore Library => new CompanyFileStore(Path.Combine(_folder, "CompanyFiles"));

        [Fact]
        public void WelcomeCreateWritesTheNewFileIntoTheLibraryAndOpensItsLogin()
        {
            Choose("createButton");
            WaitFor(nameof(NewCompanyFileWizardForm));
            _probe.Type(nameof(NewCompanyFileWizardForm), "companyName", "Clearwater Ltd");
            // Index 1 of the region list is the one that the assertion below expects to come back
            // as NZ.
            _probe.Select(nameof(NewCompanyFileWizardForm), "region", 1);
            _probe.Type(nameof(NewCompanyFileWizardForm), "password", "tide");
            _probe.Click(nameof(NewCompanyFileWizardForm), "actionButton");

            var login = Login();
            var document = Library.List().Single();
            // An online file reaches the login as "CLOUD:" followed by its Id, with its display
            // name second.
            Assert.Equal(new[] { "CLOUD:" + document.Id, "Clearwater Ltd" }, login.Take(2));
            Assert.Equal(ComplianceRegion.NZ, (ComplianceRegion)Enum.Parse(typeof(ComplianceRegion), document.ComplianceRegion));
            // The wizard leaves exactly one user, Administrator, holding the typed password;
            // Single fails on any other count.
            Assert.Equal(("Administrator", "tide"), (document.Users.Single().UserName, document.Users.Single().Password));
            Assert.Equal(ProgramVersion.ToString(2), document.Version);
        }

        [Fact]
        public void WelcomeMigrateUpgradesALegacyFileBesideItAndOpensItsLogin()
        {
            var legacyFile = Path.Combine(_folder, "Old Mill.myo");
            // The legacy file is written offline and at the older version, so migration has
            // something to upgrade.
            CompanyFileStore.WriteFile(legacyFile, new CompanyFileDocument { DisplayName = "Old Mill", Version = Older, IsOnline = false });
            Choose("migrateButton");
            WaitFor(nameof(MigrateLegacyFileForm));
            _probe.Type(nameof(MigrateLegacyFileForm), "legacyFile", legacyFile);
            _probe.Click(nameof(MigrateLegacyFileForm), "actionButton");

            // Migration writes beside the legacy file under the same name with the .myox
            // extension.
            var migratedFile = Path.ChangeExtension(legacyFile, ".myox");
            Assert.Equal(new[] { migratedFile, "Old Mill" }, Login().Take(2));
            Assert.Equal(ProgramVersion.ToString(2), CompanyFileStore.ReadFile(migratedFile).Version);
            // The legacy file keeps its older version, so migration leaves it as it was.
            Assert.Equal(Older, CompanyFileStore.ReadFile(legacyFile).Version);
        }

        [Fact]
        public void WelcomeRestoreRestoresABackupIntoAnOfflineFileAndOpensItsLogin()
        {
            var backupFile = Path.Combine(_folder, "Clearwater.zip");
            CompanyFileStore.WriteBackup(new CompanyFileDocument { Id = Guid.NewGuid(), DisplayName = "Clearwater", Version = ProgramVersion.ToString(2) }, backupFile);
            Choose("restoreButton");
            WaitFor(nameof(RestoreForm));
            _probe.Type(nameof(RestoreForm), "backupFile", backupFile);
            _probe.Type(nameof(RestoreForm), "companyName", "Clearwater Copy");
            // Index 1 of the storage list is the offline choice, the same one CreateAndLogIn
            // makes; it needs the file path typed next.
            _probe.Select(nameof(RestoreForm), "storage", 1);
            var restoredFile = Path.Combine(_folder, "Clearwater Copy.myox");
            _probe.Type(nameof(RestoreForm), "filePath", restoredFile);
            _probe.Click(nameof(RestoreForm), "actionButton");

            Assert.Equal(new[] { restoredFile, "Clearwater Copy" }, Login().Take(2));
            Assert.False(CompanyFileStore.ReadFile(restoredFile).IsOnline);
        }

        [Fact]
        public void WelcomeUploadAsksForTheSerialNumberMovesTheOfflineFileOnlineAndOpensItsLogin()
        {
            var offlineFile = Path.Combine(_folder, "Harbour.myox");
            CompanyFileStore.WriteFile(offlineFile, new CompanyFileDocument { Id = Guid.NewGuid(), DisplayName = "Harbour", Version = ProgramVersion.ToString(2), IsOnline = false });
            Choose("uploadButton");
            WaitFor(nameof(OpenNetworkCompanyFileForm));
            _probe.Type(nameof(OpenNetworkCompanyFileForm), "companyFile", offlineFile);
            _probe.Click(nameof(OpenNetworkCompanyFileForm), "actionButton");
            WaitFor(nameof(ChangeSerialNumberForm));
            _probe.Type(nameof(ChangeSerialNumberForm), "serialNumber", "612345678901");
            _probe.Click(nameof(ChangeSerialNumberForm), "actionButton");
            // Moving a file online needs a cloud sign-in after the serial number is given.
            SignIn(_probe);
            WaitForMessage("now online");
            _probe.ClickMessageButton("Open my company file");

            // The library held nothing before, so the uploaded file must be its only document.
            var online = Library.List().Single();
            Assert.Equal(new[] { "CLOUD:" + online.Id, "Harbour" }, Login().Take(2));
            Assert.Equal((true, "612345678901"), (online.IsOnline, online.SerialNumber));
        }

        [Fact]
        public void WelcomeOpenOffersGoingOnlineAndRestoresABrowsedBackupIntoAFolderNamedDefaultThenOpensItsLogin()
        {
            var backupFile = Path.Combine(_folder, "Clearwater.zip");
            CompanyFileStore.WriteBackup(new CompanyFileDocument { Id = Guid.NewGuid(), DisplayName = "Clearwater", Version = ProgramVersion.ToString(2) }, backupFile);
            Choose("openButton");
            WaitFor(nameof(LibraryBrowserForm));
            // Upload from the browser must open the online dialog; cancelling it must bring the
            // Welcome window back for the second Open.
            _probe.Click(nameof(LibraryBrowserForm), "uploadButton");
            WaitFor(nameof(OpenNetworkCompanyFileForm));
            _probe.Click(nameof(OpenNetworkCompanyFileForm), "cancelButton");
            Choose("openButton");
            WaitFor(nameof(LibraryBrowserForm));
            _probe.Click(nameof(LibraryBrowserForm), "browseButton");
            // PickFile returns false rather than throwing when the dialog never lists the backup.
            Assert.True(_probe.PickFile(backupFile), "Browse does not offer the backup.");

            // The backup is restored before the version check, here into a folder named Default,
            // which is no server library.
            WaitFor(nameof(RestoreForm));
            _probe.Select(nameof(RestoreForm), "storage", 1);
            // CreateDirectory returns the folder whether or not it already exists, so the Default
            // folder is there before the path is typed.
            var restoredFile = Path.Combine(Directory.CreateDirectory(Path.Combine(_folder, "Default")).FullName, "Clearwater.myox");
            _probe.Type(nameof(RestoreForm), "filePath", restoredFile);
            _probe.Click(nameof(RestoreForm), "actionButton");

            Assert.Equal(new[] { restoredFile, "Clearwater" }, Login().Take(2));
        }

        [Fact]
        public void FileOpenRestoreRestoresAPickedBackupIntoTheLibraryAndOpensItsLogin()
        {
            // An online file is opened first so that the main window and its menus exist.
            CreateAndLogIn("Riverside", offline: false);
            var backupFile = Path.Combine(_folder, "Old Mill.zip");
            CompanyFileStore.WriteBackup(new CompanyFileDocument { Id = Guid.NewGuid(), DisplayName = "Old Mill", Version = Older }, backupFile);
            _probe.ClickMenuItem("openDropItem");
            WaitForMessage("All open windows will be closed");
            _probe.ClickMessageButton("Yes");
            WaitFor(nameof(LibraryBrowserForm));
            _probe.Click(nameof(LibraryBrowserForm), "restoreButton");
            Assert.True(_probe.PickFile(backupFile), "Restore does not offer the backup.");
            // The backup is written at the older version, which is why the program offers to
            // upgrade it.
            WaitForMessage("upgrade it");
            _probe.ClickMessageButton("Yes");

            // The library also holds Riverside, so the restored file is picked out by name.
            var restored = Library.List().Single(document => document.DisplayName == "Old Mill");
            Assert.Equal(new[] { "CLOUD:" + restored.Id, "Old Mill" }, Login().Take(2));
        }

        [Fact]
        public void FileBackUpIsRefusedWhileViewsAreOpenThenWritesABackupOfTheOpenFile()
        {
            var companyFile = CreateAndLogIn("Riverside", offline: true);
            _probe.ClickMenuItem("backupDropItem");
            // A refusal shows no form, so the test waits a fixed second and then checks that the
            // backup form stayed shut.
            Thread.Sleep(1000);
            Assert.False(_probe.IsOpen(nameof(BackupForm)));
            _probe.ClickMenuItem("closeAllToolStripMenuItem");
            _probe.ClickMenuItem("backupDropItem");
            WaitFor(nameof(BackupForm));
            var backupFile = Path.Combine(_folder, "Riverside.zip");
            _probe.Type(nameof(BackupForm), "backupFile", backupFile);
            _probe.Click(nameof(BackupForm), "actionButton");
            WaitForMessage("backed up");

            // A backup holds the same document Id as the file it was made from.
            Assert.Equal(CompanyFileStore.ReadFile(companyFile).Id, CompanyFileStore.ReadBackup(backupFile).Id);
        }

        [Fact]
        public void FileRestoreRestoresABackupIntoANewOnlineFileMovesItsRecentEntrySignsInAndOpensItsLogin()
        {
            var companyFile = CreateAndLogIn("Clearwater", offline: false);
            // A backup made by an earlier version: its upgrade opens its login without the
            // entitlement check, which refuses a file of this version.
            var backupFile = Path.Combine(_folder, "Clearwater.zip");
            // The login gave a "CLOUD:" path; GetOnlineCompanyFileId turns it into the Guid that
            // the store is keyed by.
            var backup = Library.Get(CompanyFileConstants.GetOnlineCompanyFileId(companyFile).Value);
            backup.Version = Older;
            CompanyFileStore.WriteBackup(backup, backupFile);
            // Views stay open after login, and restore is reached from a main window with none.
            _probe.ClickMenuItem("closeAllToolStripMenuItem");
            _probe.ClickMenuItem("restoreDropItem");
            WaitFor(nameof(RestoreForm));
            _probe.Type(nameof(RestoreForm), "backupFile", backupFile);
            _probe.Type(nameof(RestoreForm), "companyName", "Clearwater Restored");
            _probe.Click(nameof(RestoreForm), "actionButton");
            SignIn(_probe);
            WaitForMessage("upgrade");
            _probe.ClickMessageButton("Yes");

            var restored = Library.List().Single(document => document.DisplayName == "Clearwater Restored");
            Assert.Equal(new[] { "CLOUD:" + restored.Id, "Clearwater Restored" }, Login().Take(2));
            Assert.Contains("CLOUD:" + restored.Id, _probe.RecentFiles());
            // The restored file's entry takes the place of the one for the file that was open.
            Assert.DoesNotContain(companyFile, _probe.RecentFiles());
        }

        [Fact]
        public void FileGoOnlineAsksForTheSerialNumberThenMovesTheOpenOfflineFileOnlineAndOpensItsLogin()
        {
            var offlineFile = CreateAndLogIn("Harbour", offline: true);
            _probe.ClickMenuItem("uploadCompanyFileDropItem");
            WaitFor(nameof(ChangeSerialNumberForm));
            _probe.Type(nameof(ChangeSerialNumberForm), "serialNumber", "612345678901");
            _probe.Click(nameof(ChangeSerialNumberForm), "actionButton");
            WaitForMessage("Move Harbour online?");
            _probe.ClickMessageButton("OK");
            SignIn(_probe);
            WaitForMessage("All open windows will be closed");
            _probe.ClickMessageButton("Yes");
            WaitForMessage("now online");
            // The offline file closed before it went online, so only the online file's windows follow.
            Assert.False(_probe.HasOpenCompanyFile());
            Assert.Empty(_probe.Windows());
            _probe.ClickMessageButton("Open my company file");

            var online = Library.List().Single();
            Assert.Equal(new[] { "CLOUD:" + online.Id, "Harbour" }, Login().Take(2));
            // The serial number is stored in the offline file as well as in its online copy.
            Assert.Equal(("612345678901", "612345678901"), (CompanyFileStore.ReadFile(offlineFile).SerialNumber, online.SerialNumber));
        }

        public void Dispose()
        {
            CloseUntilEnded(_probe);

            // Recursive delete of the folder, left until the program has ended.
            Directory.Delete(_folder, true);
        }

        /// <summary>Clicks a button of the Welcome window once it shows.</summary>
        private void Choose(string button)
        {
            WaitFor(nameof(WelcomeForm));
            // The click is posted, so a dialog that the button opens does not hold the test.
            _probe.Click(nameof(WelcomeForm), button);
        }

        /// <summary>
        /// Creates a company file in the new company file wizard and logs in to it without a
        /// password; its file once the Command Centre shows.
        /// </summary>
        private string CreateAndLogIn(string companyName, bool offline)
        {
            Choose("createButton");
            WaitFor(nameof(NewCompanyFileWizardForm));
            _probe.Type(nameof(NewCompanyFileWizardForm), "companyName", companyName);
            // Used only for an offline file; for an online one the path is replaced by the login's
            // first parameter.
            var companyFile = Path.Combine(_folder, companyName + ".myox");
            if (offline)
            {
                _probe.Select(nameof(NewCompanyFileWizardForm), "storage", 1);
                _probe.Type(nameof(NewCompanyFileWizardForm), "filePath", companyFile);
            }

            _probe.Click(nameof(NewCompanyFileWizardForm), "actionButton");
            companyFile = Login()[0];
            // OK with the fields left as they are logs in as the wizard's user with no password.
            _probe.Click(nameof(UserLoginForm), "okButton");
            if (offline)
            {
                // An offline file shows a message mentioning read-only that must be dismissed
                // before the main window fills.
                WaitForMessage("read-only");
                _probe.ClickMessageButton("OK");
            }

            // MainWindowWithFile stays null until a file is active and its views show.
            WaitFor(() => _probe.MainWindowWithFile() != null, "The company file did not open.");
            return companyFile;
        }

        /// <summary>The parameters of the login view once it opens: the file and its name first.</summary>
        private string[] Login()
        {
            WaitFor(nameof(UserLoginForm));
            return _probe.Parameters(nameof(UserLoginForm));
        }

        private void WaitForMessage(string text)
        {
            // A null text, when no message box shows, becomes empty, so Contains is false and
            // polling goes on.
            WaitFor(() => (_probe.MessageText() ?? string.Empty).Contains(text), "No message told: " + text);
        }

        private void WaitFor(string typeName)
        {
            WaitFor(() => _probe.IsOpen(typeName), typeName + " did not open.");
        }
    }

    /// <summary>
    /// Works the company file dialogs and the main window's menus from inside the program's domain.
    /// </summary>
    public class LifecycleProbe : CompanyFileProbe
    {
        public void Select(string typeName, string comboBox, int index)
        {
            var form = Find(typeName);
            // The control is changed on the form's own thread through Invoke. An index outside the
            // list throws there.
            form.Invoke(new Action(() => ((ComboBox)form.Controls[comboBox]).SelectedIndex = index));
        }

        /// <summary>Clicks an item of the main window's menus, without waiting.</summary>
        public void ClickMenuItem(string name)
        {
            var main = Find(nameof(CSMDIParent));
            // Items flattens every nested drop-down, so an item at any depth is found. Single
            // throws when no item or more than one has the name. BeginInvoke posts the click, so a
            // modal dialog that it opens does not block the test.
            main.BeginInvoke(new Action(() => Items(main.MainMenuStrip.Items.Cast<ToolStripItem>()).Single(item => item.Name == name).PerformClick()));
        }

        /// <summary>The parameters that the view was opened with.</summary>
        public string[] Parameters(string typeName)
        {
            // Null parameters stay null in the array; the others become their ToString text.
            return ((ViewForm)Find(typeName)).EntityInfo.Parameters.Select(p => p?.ToString()).ToArray();
        }

        /// <summary>The windows that the Window menu lists.</summary>
        public string[] Windows()
        {
            var main = Find(nameof(CSMDIParent));
            // Only visible MDI children are counted, read on the main window's thread.
            return (string[])main.Invoke(new Func<string[]>(() => main.MdiChildren.Where(child => child.Visible).Select(child => child.Text).ToArray()));
        }

        /// <summary>
        /// In the file dialog, once it shows, opens the file's folder and picks the file from those
        /// that the dialog lists; false when it lists no such file.
        /// </summary>
        public bool PickFile(string path)
        {
            Form dialog;
            // Polls up to 150 times at 200 ms, about 30 seconds, for the file dialog to show.
            for (var wait = 0; (dialog = Find("DialogForm")) == null && wait < 150; wait++)
            {
                Thread.Sleep(200);
            }

            // The file name box is the dialog's only combo box with the DropDown style. The Open
            // button is matched with its & mnemonic removed, so "&Open" matches.
            var fileName = (ComboBox)dialog.Invoke(new Func<Control>(() => Descendants(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown)));
            var open = (Button)dialog.Invoke(new Func<Control>(() => Descendants(dialog).OfType<Button>().Single(b => b.Text.Replace("&", string.Empty) == "Open")));
            dialog.Invoke(new Action(() =>
            {
                // Typing a folder and pressing Open moves the dialog into that folder rather than
                // choosing a file.
                fileName.Text = Path.GetDirectoryName(path);
                open.PerformClick();
            }));
            // The dialog lists the folder's files as a thread of its own reads them.
            var picked = false;
            // Up to 25 polls at 200 ms, about 5 seconds, for the folder's listing to fill.
            for (var wait = 0; !picked && wait < 25; wait++)
            {
                Thread.Sleep(200);
                picked = (bool)dialog.Invoke(new Func<bool>(() =>
                {
                    try
                    {
                        // Single throws InvalidOperationException while the dialog has no list
                        // view or more than one, for example mid-navigation; the catch turns that
                        // into false so the poll retries.
                        var file = Descendants(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == Path.GetFileName(path));
                        if (file != null)
                        {
                            file.Selected = true;
                        }

                        return file != null;
                    }
                    catch (InvalidOperationException)
                    {
                        return false;
                    }
                }));
            }

            if (picked)
            {
                // The second Open chooses the selected file. It is posted so that whatever the
                // choice opens does not hold the test.
                dialog.BeginInvoke(new Action(open.PerformClick));
            }

            return picked;
        }

        public string[] RecentFiles()
        {
            // The company file names from the most recently used list, in the order
            // GetCompanyFiles gives them.
            return MRUManager.GetInstance().GetCompanyFiles().Select(file => file.CompanyFileName).ToArray();
        }

        /// <summary>
        /// Exit on the Welcome window, OK on a message box, else closes the dialog on top, or the
        /// main window when none shows.
        /// </summary>
        public void CloseTopDialog()
        {
            // The last modal form open is treated as the top one; with none, the main window is
            // closed, and with neither, nothing happens.
            var top = OpenForms().LastOrDefault(f => f.Modal) ?? Find(nameof(CSMDIParent));
            top?.BeginInvoke(new Action(() =>
            {
                // Welcome closes through its exit button and a message box through its accept
                // button. If that accept button is not a Button, or the form is any other dialog,
                // the form is closed instead.
                var button = top is WelcomeForm ? top.Controls["exitButton"] : top is MessageBoxAlert ? (Control)top.AcceptButton : null;
                if (button is Button exitOrOk)
                {
                    exitOrOk.PerformClick();
                }
                else
                {
                    top.Close();
                }
            }));
        }

        private static IEnumerable<ToolStripItem> Items(IEnumerable<ToolStripItem> items)
        {
            // Depth first: each item comes before the items of its own drop-down, at every level.
            return items.SelectMany(item => new[] { item }.Concat(item is ToolStripDropDownItem dropDown ? Items(dropDown.DropDownItems.Cast<ToolStripItem>()) : new ToolStripItem[0]));
        }
    }
}
