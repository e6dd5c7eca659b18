/*
 * Handles the parts of the main window that choose, log into, back up and restore company files,
 * plus related menu actions and cloud sign-in. At startup a company file name comes from a library
 * browser prompt. A .zip or .zipx name is first swapped for the file restored from it. The name is
 * then passed to a login dialog that saves it as the last used file on success. Restore flows
 * reopen the restored file with a version check and show the welcome window whenever no company
 * file ends up active. Spell-check dictionaries are written to local app data and loaded into
 * shared storage, with two collection fields recording what was already added so repeated setup
 * calls skip it. Both SSO sign-in methods share one cancellation token source field that the
 * progress dialog uses to cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Enums;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Forms.Users;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.UI.Controllers.Welcome;
using VALNEVIK.Huxley.UI.Controls.Standard;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Model.Facades.Application;
using VALNEVIK.Huxley.UI.Model.Facades.Common;
using VALNEVIK.Huxley.UI.Model.Facades.Company;
using VALNEVIK.Huxley.UI.Model.Facades.Library;
using VALNEVIK.Huxley.UI.Model.Facades.Users;
using VALNEVIK.Huxley.UI.Model.Facades.OnlineBackupRestore;
using VALNEVIK.Huxley.UI.Model.Feature;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using VALNEVIK.Huxley.UI.Controls.External;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using VALNEVIK.Huxley.Utilities;


namespace VALNEVIK.Huxley.Application
{
    public partial class CSMDIParent : Form, IParentForm
    {
        /// <summary>
        /// <see cref="IParentForm.ShowMfaWarningModal(IUIContext)"/>
        /// </summary>
        public void ShowMfaWarningModal(IUIContext context)
        {
            // The warning appears only when the release flag is on, the file is online and SMS
            // two-factor is not yet enabled; if any of these checks fails, the method returns
            // without showing anything.
            if (!_featureManager.IsEnabled(Features.ShuffleLayerRelease, string.Empty))
            {
                return;
            }

            if (!context.IsOnlineFile)
            {
                return;
            }

            if (context.IsMfaSmsEnabled)
            {
                return;
            }

            // Only the OK button ("Set up SMS 2FA") does anything further; choosing "Do it later"
            // leaves the session exactly as it was.
            var result = _messageBoxAlert.Show(
                MessageBoxAlertType.Warning,
                string.Format(Languages.Account_Security_Update_Before_Sms_Mfa_Release),
                "Update your account security",
                MessageBoxAlertButtons.OKCancel,
                "Set up SMS 2FA",
                null,
                "Do it later");

            if (result == DialogResult.OK)
            {
                Process.Start(Languages.Account_Security_Update_Url);
            }
        }

        /// <summary>
        /// <see cref="IParentForm.ShowMfaModal(IUIContext)"/>
        /// </summary>
        public void ShowMfaModal(IUIContext context)
        {
            // This uses the same three checks as ShowMfaWarningModal, but keyed on the enforce
            // flag. The difference is what happens after OK.
            if (!_featureManager.IsEnabled(Features.ShuffleLayerEnforceRelease, string.Empty))
            {
                return;
            }

            if (!context.IsOnlineFile)
            {
                return;
            }

            if (context.IsMfaSmsEnabled)
            {
                return;
            }

            var result = _messageBoxAlert.Show(
                MessageBoxAlertType.Warning,
                string.Format(Languages.Account_Security_Update_After_Sms_Mfa_Release),
                "Account security update required",
                MessageBoxAlertButtons.OKCancel,
                "Set up SMS 2FA",
                null,
                "Continue in read-only mode");

            // After the account security page is launched, the user is logged out, so the session
            // must be opened again once setup is done. On the cancel choice this method does
            // nothing further.
            if (result == DialogResult.OK)
            {
                Process.Start(Languages.Account_Security_Update_Url);

                HandleLogout();
            }
        }
        
        /// <summary>
        /// Fills in the company file name and display name by showing the library browser, but only
        /// when the caller passed no usable name. Because both are ref parameters, the caller's
        /// values change only on some outcomes. If the browser returns nothing, they are left as
        /// they were. If it returns a previous-version result, the application exits. An online
        /// Restore sets both values from the result. An online CreateNew creates a file but leaves
        /// both names untouched. Any other result yields a local path or a network URI.
        /// </summary>
        private void PromptForCompanyFileIfNotSet(ref string companyFileName,
                             ref string companyFileDisplayName,
                             SelectedLibrary selectedLibrary = SelectedLibrary.Local,
                             string upgradingCompanyFileUri = null)
        {
            if (!String.IsNullOrWhiteSpace(companyFileName))
            {
                return;
            }

            var libraryBrowserAllowOnlineState = GetLibraryBrowserAllowOnlineState();

            // When online access is disabled, the browser is forced to open on the local library,
            // whatever the caller asked for.
            if (libraryBrowserAllowOnlineState == LibraryBrowserAllowOnlineState.Disabled)
            {
                selectedLibrary = SelectedLibrary.Local;
            }

            EntityInfo info = new EntityInfo(null, null,
                                LibraryBrowserActionParameter.LocalAndOnline,
                                libraryBrowserAllowOnlineState,
                                null,
                                this.Application,
                                selectedLibrary,
                                upgradingCompanyFileUri);

            Logger.Information("PromptForCompanyFileIfNotSet(): Creating LibraryBrowser UI with upgradingCompanyFileUri = '{0}'", upgradingCompanyFileUri);

            UILibraryBrowserResult result = UIViewPresenter.ShowUIViewDialog(UIViewType.LibraryBrowser, info) as UILibraryBrowserResult;

            if (result == null)
            {
                return;
            }

            // A previous-version choice ends the whole application instead of returning a file.
            if (result is UILibraryBrowserResultPreviousVersion)
            {
                ExitApplication();
                return;
            }

            var libraryBrowserResultOnline = result as UILibraryBrowserResultOnline;

            if (libraryBrowserResultOnline != null)
            {
                // CreateNew and Restore are tested separately. The CreateNew branch hands off to
                // CreateNewCompanyFile and does not set the ref parameters.
                if (libraryBrowserResultOnline.Action == UILibraryBrowserResultOnlineAction.CreateNew)
                {
                    EntityInfo newOnlineInfo = new EntityInfo(null,
                                                              null,
                                                              EditMode.Update,
                                                              UIViewType.LibraryBrowserOnline);

                    CreateNewCompanyFile(newOnlineInfo);
                }

                if (libraryBrowserResultOnline.Action == UILibraryBrowserResultOnlineAction.Restore)
                {
                    companyFileName = libraryBrowserResultOnline.FileName;
                    companyFileDisplayName = libraryBrowserResultOnline.DisplayName;
                }
            }
            else
            {
                // Results that are not online go through
                // GetCompanyFileUriFromLibraryBrowserResult, which picks a local path or a server
                // network path.
                companyFileName = this.GetCompanyFileUriFromLibraryBrowserResult(result);
                companyFileDisplayName = result.DisplayName;
            }
        }

        /// <summary>
        /// Replaces a backup archive name with the file restored from it. The extension match
        /// ignores case, so "Books.ZIP" and "books.zipx" both trigger a restore. If the restore
        /// returns null or a non-WelcomeSelectionInformation object, both values become
        /// String.Empty, which PromptForUserLogin treats as no file and answers false. Names with
        /// other extensions, or null or empty names, pass through unchanged.
        /// </summary>
        private void GetRestorePathIfBackupFile(ref string companyFileName,
                                                   ref string companyFileDisplayName)
        {
            if (!string.IsNullOrEmpty(companyFileName))
            {
                if (companyFileName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)
                    || companyFileName.EndsWith(".zipx", StringComparison.OrdinalIgnoreCase))
                {
                    var restoreInfo = this.RestoreCompanyFile(companyFileName) as WelcomeSelectionInformation;

                    companyFileName = restoreInfo != null
                                                    ? restoreInfo.FileName
                                                    : String.Empty;

                    companyFileDisplayName = restoreInfo != null
                                                                ? restoreInfo.FileDisplayName
                                                                : String.Empty;
                }
            }
        }

        /// <summary>
        /// Shows the user login dialog for the given file. It returns true only for OK, which also
        /// saves the file as the last company file. MoveFile reopens the browser on the online
        /// library, passing this file as the upgrading URI, and returns false. Any other result,
        /// including a result that is not a UserLoginFormResult, returns false.
        /// </summary>
        private bool PromptForUserLogin(string companyFileName,
            string companyFileDisplayName,
            bool autoLogin,
            string defaultUserName,
            bool isUpgrade)
        {
            // Only an exact empty string stops here; a null name still reaches the dialog.
            if (companyFileName == string.Empty)
            {
                return false;
            }

            var currentMinorVersion = new Version(Application.Version.Major, Application.Version.Minor);

            EntityInfo entityInfo = new EntityInfo(typeof(IUser), null, EditMode.Add,
                companyFileName, companyFileDisplayName, autoLogin, defaultUserName, isUpgrade, currentMinorVersion,
                SwitchUser
                );

            
            object result = UIViewPresenter.ShowUIViewDialog(UIViewType.UserLoginForm, entityInfo);
            if (result is UserLoginFormResult formResultDialog)
            {
                switch (formResultDialog)
                {
                    case UserLoginFormResult.OK:
                    {
                        SaveLastCompanyFileName(companyFileName);
                        return true;
                    }
                    case UserLoginFormResult.MoveFile:
                    {
                        PromptAndOpenCompanyFile(SelectedLibrary.Online, companyFileName);
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// First registers spell-check handling for the two custom edit controls. Then, for each
        /// installed culture listed in Dictionary.SupportedCultures, it writes the dictionary and
        /// affix resources into the local application data folder if they are missing, and loads
        /// them into sharedDictonaryStorage. Custom dictionaries are added once a user is present
        /// on the context. _installedCultures and _customInstalledDictionaries stop a repeated call
        /// from adding the same dictionary twice.
        /// </summary>
        private void SetupSharedDictonaryStorage()
        {
            using (IUIContext context = _controller.GetNewMdiParentContext())
            {
                // Each control type is registered with both a text box finder and a text
                // controller, and only once, since IsClassRegistered is checked first.
                if (!SpellCheckTextControllersManager.Default.IsClassRegistered(typeof(ExtTextEdit)))
                {
                    // Register how to find the TextBox part
                    SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(ExtTextEdit),
                        typeof(TextEditTextBoxFinder));
                    // Register how to perform spell checking routines
                    SpellCheckTextControllersManager.Default.RegisterClass(typeof(ExtTextEdit),
                        typeof(SimpleTextEditTextController));
                }

                if (!SpellCheckTextControllersManager.Default.IsClassRegistered(typeof(ExtMemoEdit)))
                {
                    // SpellCheck for memoEdit
                    SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(ExtMemoEdit),
                        typeof(MemoEditTextBoxFinder));
                    SpellCheckTextControllersManager.Default.RegisterClass(typeof(ExtMemoEdit),
                        typeof(SimpleTextEditTextController));
                }
                
                // Split does not trim, so entries must match CultureInfo.Name exactly. For
                // example, "en-GB,fr-FR" yields "en-GB" and "fr-FR", but "en-GB, fr-FR" yields "
                // fr-FR", which matches nothing.
                var supportedCultures = Dictionary.SupportedCultures.Split(',');

                var installedCultures = CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures)
                                                .Where(x => supportedCultures.Contains(x.Name)).ToList();

                if (context != null)
                {
                    var path = context.GetLocalApplicationDataVersionPath();
                    foreach (var culture in installedCultures)
                    {
                        // For example, "en-GB" becomes "en_GB". That form is the key in
                        // _installedCultures and also builds the resource names en_GB_dic and
                        // en_GB_aff and the file names en_GB.dic and en_GB.aff.
                        string cultureName = culture.Name.Replace('-', '_');

                        if (_installedCultures.Contains(cultureName))
                        {
                            continue;
                        }

                        // The culture is recorded before its files are written or loaded, so if
                        // either step fails, a later call will not try this culture again.
                        _installedCultures.Add(cultureName);

                        string dictionaryResourceName = $"{cultureName}_dic";
                        string dictionaryPath = $"{path}\\{cultureName}.dic";

                        // Existing files are never overwritten, so a file already in the folder is
                        // used as it is. A failed write is only logged.
                        if (!File.Exists(dictionaryPath))
                        {
                            try
                            {
                                using var streamWriter = new StreamWriter(dictionaryPath, false);
                                var value = Dictionary.ResourceManager.GetString(dictionaryResourceName);
                                streamWriter.Write(value);
                            }
                            catch (Exception ex)
                            {
                                _logger.WarningException("Failed to write to " + dictionaryPath, ex);
                            }
                        }

                        string affixResourceName = $"{cultureName}_aff";
                        string affixPath = $"{path}\\{cultureName}.aff";

                        if (!File.Exists(affixPath))
                        {
                            try
                            {
                                using var streamWriter = new StreamWriter(affixPath, false);
                                var value = Dictionary.ResourceManager.GetString(affixResourceName);
                                streamWriter.Write(value);
                            }
                            catch (Exception ex)
                            {
                                _logger.WarningException("Failed to write to " + affixPath, ex);
                                //Not a critical failiure
                            }
                        }

                        // Loading needs both files. If either write failed, the culture gets no
                        // dictionary. FileShare.ReadWrite lets the files be opened even while
                        // another handle holds them.
                        if (File.Exists(dictionaryPath) && File.Exists(affixPath))
                        {
                            using var fileStream = new FileStream(dictionaryPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            using var streamAffix = new FileStream(affixPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            try
                            {
                                SpellCheckerOpenOfficeDictionary openOfficeDictionary = new SpellCheckerOpenOfficeDictionary
                                {
                                    Culture = culture
                                };
                                openOfficeDictionary.LoadFromStream(fileStream, streamAffix, null);
                                // The dictionary is added to shared storage only after
                                // LoadFromStream succeeds; a failed load is logged and skipped.
                                sharedDictonaryStorage.Dictionaries.Add(openOfficeDictionary);
                            }
                            catch (Exception ex)
                            {
                                _logger.WarningException("Failed to load " + dictionaryPath + " and " + affixPath, ex);
                            }
                        }
                    }

                    // Custom dictionaries are tracked by CultureInfo, separately from the base
                    // ones. A call made after a user logs in therefore still adds them, even if
                    // the base dictionaries were added earlier. Every culture uses the same custom
                    // dictionary file.
                    if (context.CurrentUser != null)
                    {
                        string customDictionaryFile = _controller.GetCustomDictionaryFile();
                        foreach (var culture in installedCultures)
                        {
                            if (!_customInstalledDictionaries.Contains(culture))
                            {
                                _customInstalledDictionaries.Add(culture);
                                sharedDictonaryStorage.Dictionaries.Add(new SpellCheckerCustomDictionary(customDictionaryFile, culture));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Available on every call, so PromptForCompanyFileIfNotSet keeps the library the
        /// caller selected.
        /// </summary>
        private static LibraryBrowserAllowOnlineState GetLibraryBrowserAllowOnlineState()
        {
            return LibraryBrowserAllowOnlineState.Available;
        }

        /// <summary>
        /// Adds the file to the most recently used list, stamped with the client's current date,
        /// the current user name and the login session id. This requires an active company file
        /// with a current user, because both are dereferenced without checks.
        /// </summary>
        public void AddToMostRecentlyUsedFilesList(string filename, string displayName)
        {
            string lastUserId = this.UIViewPresenter.ActiveCompanyFile.CurrentUser.UserName;

            Guid? lastSession = this.UIViewPresenter.ActiveCompanyFile.LoginSessionId;

            CompanyFileInformation fileInformation = new CompanyFileInformation()
            {
                CompanyFileName = filename,
                CompanyFileDisplayName = displayName,
                LastOpened = DateUtility.TodayForClient(),
                LastUserId = lastUserId,
                LastSession = lastSession
            };

            MRUManager.GetInstance(Application).Add(fileInformation);
        }

        private void tileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void cascadeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void arrangeIconsToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void companyInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the company information form for company id 1; the sales numbering handler
            // below passes exactly the same view type and arguments.
            EntityInfo info =
                new EntityInfo(typeof(UICompany), 1, EditMode.RequiresProxy);

            this.UIViewPresenter.ShowUIView(UIViewType.CompanyInformationForm, info);
        }

        private void salesNumberingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EntityInfo info =
                new EntityInfo(typeof(UICompany), 1, EditMode.RequiresProxy);

            this.UIViewPresenter.ShowUIView(UIViewType.CompanyInformationForm, info);
        }

        private void UsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string serialNumber = this.UIViewPresenter.ActiveCompanyFile.Licence.SerialNumber;

            // The data file GUID is passed only when logged into an online company file; in every
            // other case Guid.Empty is passed.
            Guid hubbleCloudKey = (_viewModel.IsLoggedIntoOnlineCompanyFile) ? this.UIViewPresenter.ActiveCompanyFile.GetDataFileGuid() : Guid.Empty;

            var entityInfo = new EntityInfo(null, null, EditMode.RequiresProxy, serialNumber, hubbleCloudKey, false);

            this.UIViewPresenter.ShowUIView(UIViewType.UsersSimple, entityInfo);
        }

        private void restoreDropItem_Click(object sender, EventArgs e)
        {
            // Restore is ignored without any message while other forms are open, so it never runs
            // alongside an open editor.
            if (_controller.HasFormsOpen())
            {
                return;
            }

            this.ProcessOnlineRestoreRequest();
        }

        private void backupDropItem_Click(object sender, EventArgs e)
        {
            // Backup is skipped under the same open-forms rule as restore.
            if (_controller.HasFormsOpen())
            {
                return;
            }

            this.ProcessOnlineBackupRequest();
        }

        private void ProcessBackupToLocalFileRequest()
        {
            // Shows the backup-complete window modally; EntityInfo carries BackUp as the
            // originating view type.
            EntityInfo info = new EntityInfo(null, null, EditMode.Add, UIViewType.BackUp);
            this.UIViewPresenter.ShowUIViewDialog(UIViewType.BackupCompleteWindow, info);
        }

        private void ProcessOnlineBackupRequest()
        {
            using (IUIContext context = _controller.GetNewMdiParentContext())
            {
                string companyFileId = context.Presenter.ActiveCompanyFile.Id;
                string companyName = context.Company.CompanyName;
            }

            // The online backup dialog is modal and its return value is discarded.
            EntityInfo info =
                new EntityInfo(null, null, EditMode.Add, UIViewType.BackUp);

            this.UIViewPresenter.ShowUIViewDialog(UIViewType.OnlineBackup, info);
        }

        private void ProcessOnlineRestoreRequest()
        {
            _logger.Information("Company File: online restore entry started.");

            EntityInfo info =
                new EntityInfo(null, null, EditMode.Add, UIViewType.BackUp);

            // The dialog result is cast with "as", so anything other than OnlineRestoreDetails
            // becomes null. With null, the next step only checks whether the welcome window is
            // needed.
            var result = this.UIViewPresenter.ShowUIViewDialog(UIViewType.OnlineRestore, info) as OnlineRestoreDetails;

            this.ProcessRestoreOnlineCompanyFileResult(result);
        }

        private void ProcessRestoreFromLocalFileRequest()
        {
            _logger.Information("Company File: restore from backup file entry started.");

            // The current file must close before restoring. If the close is refused, the method
            // stops without showing the welcome window.
            if (!_controller.CloseCompanyFile())
            {
                _logger.Information("Company File: restore from backup file aborted. Reason=CompanyFileCloseCancelled");
                return;
            }

            // A null or unexpected result skips reopening, and the fallback below then decides
            // whether the welcome window appears.
            var restoreInfo = this.RestoreCompanyFile(null) as WelcomeSelectionInformation;

            if (restoreInfo != null)
            {
                // The entry point is tracked before opening, so it is recorded even if the open
                // later fails.
                this._telemetryTracker.TrackOpenCompanyFileEntryPoint("RestoreCompanyFile");

                this.OpenCompanyFileWithVersionCheck(
                    restoreInfo.FileName,
                    restoreInfo.FileDisplayName,
                    true,
                    SelectedLibrary.Local);
            }

            // The welcome window returns whenever no company file is active afterwards, whether
            // the restore was cancelled or the open failed.
            if (UIViewPresenter.ActiveCompanyFile == null)
            {
                ShowWelcomeWindow(false, true);
            }
        }

        private void ProcessRestoreOnlineCompanyFileResult(OnlineRestoreDetails onlineRestoreDtls)
        {
            if (onlineRestoreDtls != null)
            {
                // Both ids are turned into online file names, and the recent-files entry is
                // renamed so it points at the restored copy rather than the old file.
                string oldCompanyFilePath = CompanyFileConstants.GetOnlineCompanyFileName(onlineRestoreDtls.OldCompanyFileId);
                string newCompanyFileName = CompanyFileConstants.GetOnlineCompanyFileName(onlineRestoreDtls.NewCompanyFileId);

                MRUManager.GetInstance().UpdateCompanyFileName(oldCompanyFilePath, newCompanyFileName);

                var isLoggedIn = false;
                using (var context = _controller.GetNewMdiParentContext())
                {
                    // The authenticator uses a short-lived context that is disposed right after
                    // LogIn, and the new file is opened only if that login succeeded.
                    var authenticator = new IdamAuthenticator(
                        IdamClient.Instance, context);

                    isLoggedIn = authenticator.LogIn();
                }

                // Open new file after signing in only
                if (isLoggedIn)
                {
                    this.OpenCompanyFileWithVersionCheck(
                        newCompanyFileName,
                        onlineRestoreDtls.CompanyDisplayName,
                        true,
                        SelectedLibrary.Online);
                }
            }

            // This also runs when the details are null, so a cancelled online restore still lands
            // on the welcome window if nothing is open.
            if (UIViewPresenter.ActiveCompanyFile == null)
            {
                ShowWelcomeWindow();
            }
        }

        private string GetCompanyFileUriFromLibraryBrowserResult(UILibraryBrowserResult result)
        {
            // A local-access result already holds a full path. Otherwise a network path is built
            // from the server address, port, relative path and file name.
            if (result.IsLocalAccessMode)
            {
                return result.FileName;
            }
            else
            {
                return
                    FormattingUtility.FormatServerNetworkPath(result.ServerAddress,
                        result.ServerPort,
                        result.RelativePath,
                        result.FileName);
            }

        }

        /// <summary>
        /// Builds the company file URI and display name from restore details. For online restores,
        /// the URI comes from CompanyFileId and the display name from RestoreFileName. Otherwise
        /// the URI is FilePath for local access, or a server network path using ServerLocatorPort
        /// and FolderPath, and the display name is derived from that URI. displayName is assigned
        /// on both branches.
        /// </summary>
        private static string GetCompanyFileUriFromRestoreInfo(RestoreInfo restoreInfo, out string displayName)
        {
            string companyFileUri;
            if (restoreInfo.IsOnline)
            {
                companyFileUri =
                    CompanyFileConstants.GetOnlineCompanyFileName(restoreInfo.CompanyFileId);

                displayName =
                    CompanyFileInformation.GetCompanyFileNameForDisplay(
                        restoreInfo.RestoreFileName, true, true);
            }
            else
            {
                companyFileUri = restoreInfo.IsLocalAccessMode ?
                    restoreInfo.FilePath :
                    FormattingUtility.FormatServerNetworkPath(restoreInfo.ServerAddress, restoreInfo.ServerLocatorPort,
                                                                restoreInfo.FolderPath, restoreInfo.RestoreFileName);

                displayName =
                   CompanyFileInformation.GetCompanyFileNameForDisplay(companyFileUri, true, true);
            }

            return companyFileUri;
        }

        private void migrateCustomFormsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The migration window opens only when a company file is active and the factory is
            // available; the context stays open for the duration of the call.
            if (UIViewPresenter.ActiveCompanyFile != null)
            {
                using (_controller.GetNewMdiParentContext())
                {
                    IFormsFactory factory = _reportFactoryWrapper.GetFormsFactory();

                    if (factory != null)
                    {
                        factory.ShowFormMigrationWindow(true);
                    }
                }
            }
        }

        private void OpenCompanyFile(string filePath, string displayName)
        {
            // OpenLogin may leave nothing open, for example after a cancelled login, so the
            // welcome window is the fallback.
            OpenLogin(filePath, displayName);
            if (UIViewPresenter.ActiveCompanyFile == null)
            {
                ShowWelcomeWindow();
            }
        }

        private bool AllowClosingAllOpenedWindows()
        {
            // The user is asked only when a BackUp view is open; with none, closing is allowed
            // without a prompt.
            if (!GetOpenForms(new[] { UIViewType.BackUp }).Any())
            {
                return true;
            }

            DialogResult result = MessageBoxAlert.Show(
                MessageBoxAlertType.Question,
                Languages.CloseAllWindowsMessage, Languages.CloseAllWindowsTitle,
                MessageBoxAlertButtons.YesNo);

            return (result == DialogResult.Yes);
        }

        private void listsOfAccountsDropItem_Click(object sender, EventArgs e)
        {
            // ActiveCompanyFile is checked again after CheckForOpenCompanyDB, and the import
            // continues only if a file is then active.
            CheckForOpenCompanyDB();

            if (UIViewPresenter.ActiveCompanyFile != null)
            {
                DialogResult result = MessageBoxAlert.Show(
                    MessageBoxAlertType.Warning,
                    @"In order to import your Accountant's chart of accounts. VALNEVIK 
may need to amend levels within your existing Accounts List.
Account levels can be manually reset once the Accountant's
Chart of Accounts import process has been completed.



Do you want to import now?", MessageBoxAlertButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // Only .TXT files are offered, starting in the current user's documents
                    // folder. A confirmed dialog with a non-empty file name opens the accounts
                    // importer modally.
                    OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Filter = "Text Files (*.TXT)|*.TXT";
                    dlg.InitialDirectory = Application.GetCurrentUserDocumentsPath();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.FileName != "")
                        {
                            EntityInfo info = new EntityInfo(null, null, EditMode.Update, dlg.FileName);
                            this.UIViewPresenter.ShowUIViewDialog(UIViewType.AccountsImporter, info);
                        }
                    }
                }
            }
        }


        private void SetupImportAssistApplication()
        {
            // Hiding the menu strip puts the window into import-assist mode;
            // SetupImportAssistApplicationToOpenCommandCentre undoes this and clears the related
            // state.
            this.menuStrip.Visible = false;
        }


        private void SetupImportAssistApplicationToOpenCommandCentre()
        {
            this.menuStrip.Visible = true;
            _viewModel.OpenImportAssistApplication = false;
            this.ImportAssistPaymentFilePath = string.Empty;
        }

        /// <summary>
        /// show importassistwindow if argument is not passed show it as modals
        /// </summary>
        private void ShowImportAssistWindow()
        {
            bool shouldRetry = true;
            bool wantExit = false;
            // The import-assist dialog keeps reappearing until a company file opens or the dialog
            // returns nothing. A non-null result with empty database info simply shows the dialog
            // again. A name that DatabaseExists rejects produces a warning and another attempt.
            while (shouldRetry)
            {
                EntityInfo info = new EntityInfo(null, null, _viewModel.OpenImportAssistApplication);
                string formattedDataBaseInfo = string.Empty;
                UIHuxleyDatabaseInformation hubbleDatabaseInformation =
                    UIViewPresenter.ShowUIViewDialog(UIViewType.ImportAssist, info) as UIHuxleyDatabaseInformation;
                if (hubbleDatabaseInformation == null)
                {
                    shouldRetry = false;
                    wantExit = true;
                }
                else
                {
                    formattedDataBaseInfo = hubbleDatabaseInformation.FormattedDataBaseInfo;
                }
                if (!string.IsNullOrEmpty(formattedDataBaseInfo))
                {
                    if (DatabaseExists(formattedDataBaseInfo))
                    {
                        OpenLogin(formattedDataBaseInfo);
                        if (_viewModel.HasOpenCompanyFile)
                        {
                            shouldRetry = false;
                        }
                    }
                    else
                    {
                        MessageBoxAlert.Show(MessageBoxAlertType.Warning, Languages.Welcome_CompanyFile_NotFound);
                    }
                }
            }
            // Exit happens only when the dialog returned nothing, not when opening fails.
            if (wantExit)
            {
                ExitApplication();
            }
        }

        private bool DatabaseExists(string databaseFileName)
        {
            return false;
        }

        /// <summary>
        /// Occurs when [signforcloud control] clicked.
        /// This function contains UI logic, therefore has remained within MDI form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void signForCloud_Click(object sender, EventArgs e)
        {
            // The entry point is tracked before choosing between SSO sign-in and the older
            // LogIntoCloud path.
            this._telemetryTracker.TrackOpenCompanyFileEntryPoint("SignInToAccountRightLive");

            if (SsoServices.IsSsoFlowEnabled())
            {
                this.StartCloudLoginAsync();
            }
            else
            {
                if (this._controller.LogIntoCloud())
                {
                    ShowWelcomeWindow();
                }
            }
        }

        /// <summary>
        /// Starts the cloud login asynchronous.
        /// </summary>
        private async Task StartCloudLoginAsync()
        {
            // The shared token source lets the progress dialog cancel the login. It is disposed
            // and cleared in finally, so the next attempt creates a fresh one.
            this._ssoCancellationTokenSource = new CancellationTokenSource();

            try
            {
                var loginTask = this._controller.LogIntoCloudAsync(cancellationToken: this._ssoCancellationTokenSource.Token);

                using (var progressDialog = new SsoLoginProgressDialog(this._ssoCancellationTokenSource))
                {
                    // The continuation runs on the UI synchronization context once the login task
                    // ends, whatever the outcome, and closes the dialog so ShowDialog returns. The
                    // IsDisposed check covers the case where the dialog was already closed and
                    // disposed.
                    loginTask.ContinueWith(_ => 
                    {
                        if (!progressDialog.IsDisposed)
                        {
                            progressDialog.Close();
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());

                    progressDialog.ShowDialog(this);
                }

                // Once the dialog has closed, the task is awaited. A faulted or cancelled task
                // throws here and is caught below. Welcome is shown on success or on user
                // cancellation, and nothing is shown for other failures.
                var loginSuccessful = await loginTask;

                if (loginSuccessful)
                {
                    ShowWelcomeWindow();
                }
                else if (this._ssoCancellationTokenSource.IsCancellationRequested)
                {
                    // User cancelled the login, so show the welcome window
                    ShowWelcomeWindow();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                this._ssoCancellationTokenSource?.Dispose();
                this._ssoCancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Performs SSO login when opening a VALNEVIK hosted (cloud) company file.
        /// </summary>
        /// <returns>True if SSO login was successful.</returns>
        private bool PerformSsoLoginForCloudFile()
        {
            // A synchronous variant of StartCloudLoginAsync that uses the same token source field.
            // If the task has already finished, the progress dialog is skipped entirely.
            _ssoCancellationTokenSource = new CancellationTokenSource();
            
            try
            {
                var loginTask = this._controller.LogIntoCloudAsync(cancellationToken: this._ssoCancellationTokenSource.Token);
                
                if (loginTask.IsCompleted)
                {
                    return loginTask.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && loginTask.Result;
                }
                
                using (var progressDialog = new SsoLoginProgressDialog(this._ssoCancellationTokenSource))
                {
                    loginTask.ContinueWith(_ => 
                    {
                        if (!progressDialog.IsDisposed)
                        {
                            progressDialog.Close();
                        }
                    }, TaskScheduler.FromCurrentSynchronizationContext());

                    // ShowDialog blocks until the continuation closes the dialog or the user
                    // cancels through the token source.
                    progressDialog.ShowDialog(this);
                }
                
                // True only when the task completed with a true result. After a user cancel the
                // task may still be running, so IsCompleted is false and the method returns false
                // without touching Result.
                return loginTask.IsCompleted && loginTask.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && loginTask.Result;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this._ssoCancellationTokenSource?.Dispose();
                this._ssoCancellationTokenSource = null;
            }
        }
    }

}
