/*
 * Handles the main window's menu clicks for cloud sign-out, service web links, update
 * notifications, licensing wizards and help, and runs the upload and version-checked open flows
 * for company files. Most handlers pass a single action to `_controller`, `CollabHelper`,
 * `FlexNetUtility` or `HelpUtility`. Both upload flows close any open file, upload, then offer to
 * open the result through `OpenLogin`; if nothing ends up open they fall back to the welcome
 * window. `OpenCompanyFileWithVersionCheck` closes the active file and resolves the file and any
 * backup. It then reads the file's version from the cloud or from disk, decides whether to open,
 * upgrade, refuse or ask for an update, and only then calls `OpenLogin`.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Application.Logging.Trace;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Enums;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Model.Facades.Library;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.Utilities.Context;
using VALNEVIK.Huxley.Utilities.FlexNet;
using VALNEVIK.Huxley.Utilities.WinRegistry;

#endregion

namespace VALNEVIK.Huxley.Application
{
    public partial class CSMDIParent : Form, IParentForm
    {
        #region EventHandlers

        /// <summary>
        /// Signs out of the cloud; when an online company file is open, the user must confirm and
        /// the file must close first. Answering No or a failed close leaves both the file and the
        /// cloud session as they were.
        /// </summary>
        private void tsiSignOutFromCloud_Click(object sender, EventArgs e)
        {
            var isCompanyFileClosed = false;
            if (UIViewPresenter.ActiveCompanyFile != null && UIViewPresenter.ActiveCompanyFile.IsOnlineFile)
            {
                var result = MessageBoxAlert.Show(
                    MessageBoxAlertType.Warning,
                    Languages.CloudSignOut_Warning,
                    Languages.MessageBoxAlert_Logout,
                    MessageBoxAlertButtons.YesNo,
                    Languages.MessageBoxAlert_Logout, null,
                    Languages.MessageBoxAlert_Cancel);

                if (result == DialogResult.No)
                {
                    return;
                }

                // The flag is set before the close attempt, but the close-failure path returns, so
                // it only matters once the file has actually closed.
                isCompanyFileClosed = true;

                if (!_controller.CloseCompanyFile())
                {
                    return;
                }
            }
            _controller.LogOutFromCloud();
            // The welcome window appears only when this handler closed a file; signing out with no
            // online file open leaves the current screen alone.
            if (isCompanyFileClosed)
            {
                ShowWelcomeWindow(false, true);
            }
        }

        /// <summary>
        /// Does nothing when no MDI child is active, so the menu command is a no-op rather than an
        /// error.
        /// </summary>
        private void CloseActiveChildWindow(object sender, EventArgs e)
        {
            if (ActiveMdiChild == null) return;

            ActiveMdiChild.Close();
        }

        private void ServicesMenuStripDropDownItems_Click(object sender, ToolStripItemClickedEventArgs args)
        {
            // The clicked item's displayed text becomes the service option name reported to
            // telemetry, so renaming a menu item changes what is recorded.
            TrackService(args.ClickedItem.Text);
        }

        /// <summary>
        /// Only records telemetry and opens nothing. `browserUtility` lets a caller supply its own
        /// `IBrowserUtility`; null falls back to a new `BrowserUtility`. The default browser's
        /// application name and version are sent with the option name.
        /// </summary>
        internal void TrackService(string serviceOptionName, IBrowserUtility browserUtility = null)
        {
            var utility = browserUtility ?? new BrowserUtility();
            var webBrowser = utility.GetDefaultWebBrowser();
            _telemetryTracker.TrackServiceOptionsLaunch(serviceOptionName, webBrowser.BrowserApplication.ToString(), webBrowser.Version);

        }

        private void tsiLiveSupportServices_Click(object sender, EventArgs e)
        {
            // Every compliance region other than NewZealand gets the AU address; the service
            // handlers below use the same two-way choice.
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_LiveSupportServices_AU_Website : Constants.Services_LiveSupportServices_NZ_Website);
        }

        private void tsiServicesVALNEVIKInvoiceAppPage_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_VALNEVIKMobileAppAU_Website : Constants.Services_VALNEVIKMobileAppNZ_Website);
        }

        private void tsiServicesRetailPointOfSaleProducts_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_RetailPointOfSaleProducts_AU_Website : Constants.Services_RetailPointOfSaleProducts_NZ_Website);
        }

        private void tsiServicesClientRelationshipManagementProducts_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_ClientRelationshipManagementProducts_AU_Website : Constants.Services_ClientRelationshipManagementProducts_NZ_Website);
        }

        private void tsiServicesAddOnSolutions_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_AddOnSolutions_AU_Website : Constants.Services_AddOnSolutions_NZ_Website);
        }

        private void tsiServicesVALNEVIKBiggerBusinessSolutions_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_VALNEVIKBiggerBusinessSolutions_AU_Website : Constants.Services_VALNEVIKBiggerBusinessSolutions_NZ_Website);
        }

        private void tsiServicesVisitTheVALNEVIKLoansPage_Click(object sender, EventArgs e)
        {
            // The loans and security centre links use a single address whatever the compliance
            // region.
            CollabHelper.LaunchWebsite(Constants.Services_VALNEVIKLoans_AU_Website);
        }

        private void tsiServicesVisitTheVALNEVIKSecurityCentrePage_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(Constants.Services_VALNEVIKSecurityCentre_Website);
        }

        /// <summary>
        /// Opens the home page for the current compliance region
        /// </summary>
        private void tsiServicesVisitTheVALNEVIKHomePage_Click(object sender, EventArgs e)
        {
            CollabHelper.LaunchWebsite(UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand ? Constants.Services_VisitTheVALNEVIKHomePage_AU_Website : Constants.Services_VisitTheVALNEVIKHomePage_NZ_Website);
        }

        private void tsiServicesMyValnevikYourSelfServicePortal_Click(object sender, EventArgs e)
        {
            var baseUrl = UIViewPresenter.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand
                ? Constants.Services_MyValnevikSelfServiceAccount_AU_Website
                : Constants.Services_MyValnevikSelfServiceAccount_NZ_Website;

            // Takes the data-file GUID from the active file's licence. A missing file or licence
            // gives `Guid.Empty`, which opens the base address with no query string.
            var buiseessId = UIViewPresenter.ActiveCompanyFile?.Licence?.DataFileGuid ?? Guid.Empty;

            // A real GUID is appended in its default hyphenated form, for example
            // `baseUrl?businessId=xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx`.
            CollabHelper.LaunchWebsite(buiseessId != Guid.Empty ? $"{baseUrl}?businessId={buiseessId}" : baseUrl);
        }

        /// <summary>
        /// Recomputed each time the menu opens, so the label always shows the opposite of the
        /// current notification setting. Tag holds the state a click would switch to: "off" when
        /// notifications are enabled, "on" when disabled.
        /// </summary>
        private void tsHelpUpdates_DropDownOpening(object sender, EventArgs e)
        {
            if (FlexNetUtility.IsUpdateNotificationEnabled())
            {
                this.turnOffOnUpdateMessagesToolStripMenuItem.Text = Languages.FlexNet_Menu_TurnOffUpdateMessages;
                this.turnOffOnUpdateMessagesToolStripMenuItem.Tag = "off";
            }
            else
            {
                this.turnOffOnUpdateMessagesToolStripMenuItem.Text = Languages.FlexNet_Menu_TurnOnUpdateMessages;
                this.turnOffOnUpdateMessagesToolStripMenuItem.Tag = "on";
            }
        }

        private void turnOffOnUpdateMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On failure the message is formatted with the Tag set at the last menu opening, so it
            // names the state the toggle tried to reach.
            if (!FlexNetUtility.ToggleUpdateNotification())
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Error,
                    string.Format(Languages.FlexNet_Error_CouldNotChangeState,
                        this.turnOffOnUpdateMessagesToolStripMenuItem.Tag));
            }
        }

        private void registerForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a failed start is reported; success shows nothing here.
            if (!FlexNetUtility.RegisterForUpdates())
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Error,
                    Languages.FlexNet_Error_CouldNotStartRegForUpdates);
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A fresh `ProductUpdateUtility` is created per click; only a failed start produces
            // the error box.
            var productUpdateUtility = new ProductUpdateUtility();

            if (!productUpdateUtility.CheckForUpdates())
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Error,
                    Languages.ProductUpdateUtility_Error_CouldNotStartCheckForUpdates);
            }
        }

        private void tsActivateCompanyFile_Click(object sender, EventArgs e)
        {
            _controller.ShowActivationWizard();
        }

        private void tsConfirmCompanyFile_Click(object sender, EventArgs e)
        {
            _controller.ShowConfirmationWizard();
        }

        private void tsChangeSerialNumber_Click(object sender, EventArgs e)
        {
            // A changed serial number restarts the upload through
            // `uploadCompanyFileDropItem_Click`. That method calls back here while
            // `_controller.ChangeSerialNumber` is set, so the two handlers can alternate as long
            // as the controller keeps asking and the user keeps changing the serial.
            if (_controller.ShowChangeSerialNumber() == ChangeSerialNumberReturnStatus.SerialNumberWasChanged)
            {
                // if returns true then it will initiate upload again
                uploadCompanyFileDropItem_Click(sender, e);
            }
        }

        private void statusLearnHowToGoOnlineStripItem_Click(object sender, EventArgs e)
        {
            HelpUtility.LaunchHelp(Constants.HelpFile_LearnHowToGoOnline, this);
        }

        private void statusLearnAboutARStripItem_Click(object sender, EventArgs e)
        {
            HelpUtility.LaunchHelp(Constants.HelpFile_LearnAboutAccountRightLive, this);
        }

        #endregion

        #region Protected Method

        protected override CreateParams CreateParams
        {
            get
            {
                // Windows 7 reports version 6.1. So 6.0 fails the test, 6.1 passes on the minor
                // number, and 10.0 passes on the major number alone.
                var cp = base.CreateParams;
                var osVersion = Environment.OSVersion.Version;
                // Request compositing for Windows 7 or later
                if (osVersion.Major > 6 || (osVersion.Major == 6 && osVersion.Minor >= 1))
                    cp.ExStyle |= 0x02000000; // Use composited WS_EX_COMPOSITED
                return cp;
            }
        }

        #endregion

        #region Public Method

        public void RestoreWindowState()
        {
            // Acts only on a minimized window. Restore returns it to its previous size and
            // position, and a normal or maximized window is left untouched.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                Win32APIs.ShowWindow(this.Handle, 9); // SW_RESTORE
            }
        }

        public void UploadOfflineCompanyFile()
        {
            _logger.Information("Company File: upload offline company file entry started.");
            // The trace transaction is finished only on the path where the user chooses to open
            // the uploaded file.
            var transaction = TracerProvider.Current.StartTransaction("upload company file", "upload offline company file");

            if (UIViewPresenter.ActiveCompanyFile != null)
            {
                // The open file must close before uploading; if the close is cancelled, the whole
                // upload stops and only a log line records why.
                if (!_controller.CloseCompanyFile(closingCompanyFileForNewOpenFile: true))
                {
                    _logger.Information("Company File: upload offline company file entry aborted. Reason=CompanyFileCloseCancelled");
                    return;
                }
            }

            // The entry point is recorded before the file picker is shown, so cancelled selections
            // are counted too.
            _telemetryTracker.TrackOpenCompanyFileEntryPoint("UploadCompanyFile");

            var entityInfo = new EntityInfo(EditMode.ADD);
            // `as string` turns any non-string dialog result into null, which the whitespace check
            // below treats as a cancelled selection.
            string fileName = UIViewPresenter.ShowUIViewDialog(UIViewType.OpenNetworkCompanyFile, entityInfo) as string;

            if (string.IsNullOrWhiteSpace(fileName))
            {
                _logger.Information("Company File: upload offline company file entry aborted. Reason=FileSelectionCancelled");
                ShowWelcomeWindow();
                return;
            }

            // A null result covers both failure and cancellation; either way the user is returned
            // to the welcome window.
            var companyFileInformation = _controller.UploadOfflineCompanyFile(fileName);

            if (companyFileInformation == null)
            {
                _logger.Information("Company File: upload offline company file entry completed. Result=FailedOrCancelled");
                ShowWelcomeWindow();
                return;
            }

            _logger.Information("Company File: upload offline company file entry completed. Result=Success");

            // Uses an instance through `IMessageBoxAlert` to get the seven-argument Show. OK is
            // labelled as opening the company file and Cancel as Close.
            var result = ((IMessageBoxAlert)new MessageBoxAlert()).Show(
                MessageBoxAlertType.Information,
                Languages.MDIParentForm_FileUploadCompletedMessage,
                Languages.Success_With_Exclamation_Mark,
                MessageBoxAlertButtons.OKCancel,
                Languages.MDIParentForm_OpenMyCompanyFileButtonLabel,
                string.Empty,
                Languages.MessageBoxAlert_Close);

            if (result == DialogResult.OK)
            {
                transaction.Finish();
                _telemetryTracker.TrackOpenCompanyFileEntryPoint("UploadCompanyFile");
                OpenLogin(companyFileInformation.CompanyFileName, companyFileInformation.CompanyFileDisplayName, false);
                // If login did not leave a file open, or the user chose Close, control falls
                // through to the welcome window.
                if (_viewModel.HasOpenCompanyFile)
                {
                    return;
                }
            }

            ShowWelcomeWindow();
            return;
        }

        private void uploadCompanyFileDropItem_Click(object sender, EventArgs e)
        {
            // The controller's state is checked in a fixed order after the upload call. A
            // serial-number change request comes first, then the failure flag, and only then the
            // returned information.
            var companyFileInformation = _controller.InitiateCompanyFileUpload();

            if (_controller.ChangeSerialNumber)
            {
                tsChangeSerialNumber_Click(sender, e);
                return;
            }

            if (_controller.IsUploadFileFailed)
            {
                // The failure flag is cleared here so it does not carry over into the next upload
                // attempt.
                _controller.IsUploadFileFailed = false;
                ShowWelcomeWindow();
                return;
            }

            // A null result without the failure flag returns without showing the welcome window,
            // unlike the failure path above.
            if (companyFileInformation == null)
            {
                return;
            }

            var result = ((IMessageBoxAlert)new MessageBoxAlert()).Show(
                MessageBoxAlertType.Information,
                Languages.MDIParentForm_FileUploadCompletedMessage,
                string.Empty,
                MessageBoxAlertButtons.OKCancel,
                Languages.MDIParentForm_OpenMyCompanyFileButtonLabel,
                string.Empty,
                Languages.MessageBoxAlert_Close);

            if (result == DialogResult.OK)
            {
                _telemetryTracker.TrackOpenCompanyFileEntryPoint("UploadCompanyFile");
                OpenLogin(companyFileInformation.CompanyFileName, companyFileInformation.CompanyFileDisplayName, false);
                if (!_viewModel.HasOpenCompanyFile)
                {
                    ShowWelcomeWindow();
                }
            }
            else
            {
                ShowWelcomeWindow();
            }
        }

        /// <summary>
        /// Get product name from version
        /// </summary>
        /// <param name="version">version</param>
        /// <returns>product name, e.g. AccountRight 7.0</returns>
        internal static string GetProductName(Version version)
        {
            // `ToString(2)` keeps only major and minor; for example `Version(2019, 4, 1)` gives
            // "AccountRight 2019.4". A null version throws.
            return string.Format("AccountRight {0}", version.ToString(2));
        }

        private void OpenCompanyFileWithVersionCheck(string companyFileUri, string companyFileDisplayName, bool isRestoredFile, SelectedLibrary selectedLibrary = SelectedLibrary.MyCompanyFiles, string upgradingCompanyFileUri = null)
        {
            // Any active file must close first; cancelling that close abandons the open.
            if (UIViewPresenter.ActiveCompanyFile != null &&
                !_controller.CloseCompanyFile(closingCompanyFileForNewOpenFile: true))
            {
                return;
            }

            // Both helpers take the URI and display name by ref, so they can replace them. An
            // empty URI afterwards means nothing was chosen, and the method returns.
            PromptForCompanyFileIfNotSet(ref companyFileUri, ref companyFileDisplayName, selectedLibrary, upgradingCompanyFileUri);
            // A backup is restored first, so the checks below read the restored file.
            GetRestorePathIfBackupFile(ref companyFileUri, ref companyFileDisplayName);
            if (string.IsNullOrEmpty(companyFileUri))
            {
                return;
            }
            CompanyFileVersion companyFileVersion = null;
            var upgradeDetected = false;
            // Cloud files read their version from cloud information using the running
            // application's major and minor version. Local files are read from disk.
            var isCloudFile = CompanyFileConstants.IsCloudFile(companyFileUri);
            if (isCloudFile)
            {
                var cloudFileInfo = _controller.GetCloudFileDisplayInfo(companyFileUri);
                // A caller-supplied display name is kept; the cloud or file name is used only when
                // none was given.
                if (string.IsNullOrWhiteSpace(companyFileDisplayName))
                {
                    companyFileDisplayName = cloudFileInfo.DisplayName;
                }
                companyFileVersion = _controller.GetCloudFileVersion(cloudFileInfo, Application.Version.Major, Application.Version.Minor);
            }
            else
            {
                if (string.IsNullOrWhiteSpace(companyFileDisplayName))
                {
                    companyFileDisplayName = _controller.GetCompanyFileDisplayName(companyFileUri);
                }
                // Read-only local files are refused with an error before any version work.
                if (_controller.IsFileReadOnly(companyFileUri))
                {
                    MessageBoxAlert.Show(MessageBoxAlertType.Error,
                       Languages.ReadonlyFileInLibraryBrowser_MsgBox_Body, Languages.ReadonlyFileInLibraryBrowser_MsgBox_Title, null);
                    return;
                }
                // When a SQL CE 4 upgrade is required, `companyFileVersion` stays null; the
                // `upgradeDetected` branch below keeps it from being read.
                upgradeDetected = _controller.IsUpgradeToSQLCE4Required(companyFileUri);
                if (!upgradeDetected)
                {
                    companyFileVersion = _controller.GetCompanyFileVersion(companyFileUri);
                }
            }

            // `showLogoutMessageIfFileOpenIsForbidden` is passed to `OpenLogin`. For cloud files
            // it also skips the entitlement check at the end.
            bool companyFileShouldOpen = false;
            bool showLogoutMessageIfFileOpenIsForbidden = false;

            if (!upgradeDetected)
            {
                var dbVersion = new Version(companyFileVersion.VersionMajor, companyFileVersion.VersionMinor);
                var productName = GetProductName(dbVersion);
                var compRegion = companyFileVersion.ProductProfile.ComplianceRegion;

                // Network-mode files are checked against every client and server version installed
                // on the machine. Other files are compared by schema version alone.
                if (CompanyFileConstants.IsNetworkModeFile(companyFileUri))
                {
                    var appVersion = new Version(Application.Version.Major, Application.Version.Minor);

                    var installerClientVersions = new WinRegistryHelper();
                    var operateNetworkClientVersions = installerClientVersions.GetClientInstallerClientVersions(appVersion);
                    // The client set falls back to just the running version. For example, app
                    // 2019.4 with no registry entries gives {2019.4}, which is then widened with
                    // full-installer and earlier-installed versions.
                    if (operateNetworkClientVersions == null || operateNetworkClientVersions.Count == 0)
                    {
                        operateNetworkClientVersions = new HashSet<Version> { appVersion };
                    }
                    var fullClientVersions = installerClientVersions.GetFullInstallerClientVersions(appVersion);
                    if (fullClientVersions != null && fullClientVersions.Count > 0)
                    {
                        operateNetworkClientVersions.UnionWith(fullClientVersions);
                    }
                    var earlierInstalledVersions = installerClientVersions.GetEarlierInstalledClientVersions();
                    if (earlierInstalledVersions != null && earlierInstalledVersions.Count > 0)
                    {
                        operateNetworkClientVersions.UnionWith(earlierInstalledVersions);
                    }

                    var installedServerVersions = _controller.GetInstalledServersVersions(companyFileUri).ToList();
                    // With no installed server versions, the network path cannot be evaluated, so
                    // an exception is thrown instead of opening.
                    if (installedServerVersions.Count == 0)
                    {
                        throw new HuxleyApplicationException(ExceptionCodes.FindServerInstallHistoryNotFoundFailed);
                    }

                    // The controller receives the highest client and server versions plus the
                    // versions present in both. For example, clients {2019.3, 2019.4} and servers
                    // {2019.4, 2020.1} give 2019.4, 2020.1 and [2019.4].
                    ProcessOpenNetworkCompanyFileResult checkFileForUpgradeInformation =
                        _controller.ProcessOpenNetworkCompanyFile(companyFileUri, dbVersion, appVersion, operateNetworkClientVersions.Max(),
                            installedServerVersions.Max(), installedServerVersions.Intersect(operateNetworkClientVersions).ToList());

                    switch (checkFileForUpgradeInformation.ProcessOpenNetworkCompanyFileAction)
                    {
                        case ProcessOpenNetworkCompanyFileAction.OpenFile:
                            // The file opens here only when the controller's `OpenInVersion` is
                            // the running version. An older file then needs the user to confirm
                            // the upgrade: db 2019.3 with app 2019.4 shows "Upgrade to 2019.4".
                            companyFileShouldOpen = (appVersion == checkFileForUpgradeInformation.OpenInVersion);
                            showLogoutMessageIfFileOpenIsForbidden = dbVersion < appVersion;

                            if (companyFileShouldOpen && showLogoutMessageIfFileOpenIsForbidden)
                            {
                                var continueOpen = MessageBoxAlert.Show(
                                    MessageBoxAlertType.Information,
                                    string.Format(
                                        Languages.Company_File_Needs_Upgrading_Local,
                                        dbVersion,
                                        appVersion),
                                    "Information",
                                    MessageBoxAlertButtons.OKCancel,
                                    string.Format("Upgrade to {0}", appVersion), null, "Cancel");

                                if (continueOpen != DialogResult.OK)
                                {
                                    return;
                                }
                            }

                            // When `OpenInVersion` is not the running version: a higher one goes
                            // to the greater-than handler and stops. A lower one opens only if the
                            // less-than handler answers `OpenLogin`, which also sets the logout
                            // flag.
                            if (!companyFileShouldOpen)
                            {
                                if (appVersion < checkFileForUpgradeInformation.OpenInVersion)
                                {
                                    ProcessDbVersionGreaterThanAppVersion(companyFileUri,
                                                                          checkFileForUpgradeInformation.OpenInVersion,
                                                                          compRegion,
                                                                          dbVersion,
                                                                          checkFileForUpgradeInformation.FileRequiresUpgrade,
                                                                          true);
                                    return;
                                }

                                showLogoutMessageIfFileOpenIsForbidden = companyFileShouldOpen =
                                    ProcessDbVersionLessThanAppVersion(companyFileUri,
                                                                       productName,
                                                                       isRestoredFile,
                                                                       checkFileForUpgradeInformation.OpenInVersion,
                                                                       compRegion,
                                                                       checkFileForUpgradeInformation.FileIsUpgradableInCurrentVersion,
                                                                       true) == ProcessDbVersionLessThanAppVersionAction.OpenLogin;

                                if (!companyFileShouldOpen)
                                {
                                    return;
                                }
                            }
                            break;

                        // Both update cases only show a message and return; the file is never
                        // opened from here.
                        case ProcessOpenNetworkCompanyFileAction.UpdateClient:
                        case ProcessOpenNetworkCompanyFileAction.UpdateServer:
                            string title;
                            string message;
                            string helpText = null;
                            string helpFile = null;

                            if (checkFileForUpgradeInformation.ProcessOpenNetworkCompanyFileAction == ProcessOpenNetworkCompanyFileAction.UpdateClient)
                            {
                                title = Languages.AccountRightUpdateRequiredTitle;

                                // If the client update targets the running version itself, the
                                // one-version message is used. Otherwise the message names both
                                // the running version and `OpenInVersion`.
                                message = appVersion ==
                                          checkFileForUpgradeInformation.OpenInVersion
                                    ? string.Format(
                                        Languages.
                                            AccountRightUpdateRequiredMessage2,
                                        appVersion.ToString(2))
                                    : string.Format(
                                        Languages.AccountRightUpdateRequiredMessage, appVersion.ToString(2),
                                        checkFileForUpgradeInformation.OpenInVersion.ToString(2));

                                helpText = Languages.AboutUpdatesHyperlinkTitle;
                                helpFile = "updatenetwork.htm";
                            }
                            else
                            {
                                title = Languages.ServerUpdateRequiredTitle;
                                // The server message differs by whether the file's version is
                                // among the operating client versions.
                                message = !operateNetworkClientVersions.Contains(dbVersion)
                                    ? string.Format(Languages.ServerUpdateRequiredMessage2, appVersion.ToString(2), dbVersion.ToString(2))
                                    : string.Format(Languages.ServerUpdateRequiredMessage3, appVersion.ToString(2));

                                helpText = Languages.AboutServerUpdatesHyperlinkTitle;
                                helpFile = "updatenetwork.htm";
                            }

                            // An empty resource string ends the open silently, without an empty
                            // dialog.
                            if (string.IsNullOrWhiteSpace(message))
                            {
                                return;
                            }

                            MessageBoxAlert.Show(
                                MessageBoxAlertType.Information,
                                message,
                                title,
                                MessageBoxAlertButtons.OK,
                                null,
                                Languages.MessageBoxAlert_Close,
                                null,
                                helpText,
                                //LEFT THIS AS AN ARBITARY SIZE MAKING A BIGGER HELP BUTTON
                                //IF IT WAS LEFT AT THE DEFAULT SIZE (23*65) TEXT WOULD WRAP AROUND THE BUTTON HAD TO MAKE THE SCREEN LARGER :(
                                25,
                                70,
                                helpFile);
                            return;

                        default:
                            break;
                    }
                }
                else
                {
                    // Outside network mode the schema version decides. A newer file goes to the
                    // greater-than handler and stays unopened. An older one opens only if the
                    // less-than handler returns `OpenLogin`. An equal one opens directly.
                    var versionResult = _controller.GetVersionCompareValue(companyFileVersion.SchemaVersion);

                    switch (versionResult)
                    {
                        case VersionCompare.GreaterThanAppVersion:
                            // `dbVersion` is passed both as the version to open in and as the
                            // file's own version.
                            ProcessDbVersionGreaterThanAppVersion(companyFileUri, dbVersion, companyFileVersion.ProductProfile.ComplianceRegion, dbVersion, false, false);
                            break;

                        case VersionCompare.LessThanAppVersion:
                            if (ProcessDbVersionLessThanAppVersion(companyFileUri, productName, isRestoredFile, dbVersion, companyFileVersion.ProductProfile.ComplianceRegion, true, false) == ProcessDbVersionLessThanAppVersionAction.OpenLogin)
                            {
                                companyFileShouldOpen = true;
                            }
                            else
                            {
                                companyFileShouldOpen = false;
                            }
                            break;

                        case VersionCompare.EqualsAppVersion:
                            companyFileShouldOpen = true;
                            break;
                    }

                    // The logout flag is true only for files older than the application.
                    showLogoutMessageIfFileOpenIsForbidden = (versionResult == VersionCompare.LessThanAppVersion);
                }
            }
            else
            {
                // A file needing the SQL CE upgrade opens only if the user accepts the upgrade
                // prompt, and then both flags are set.
                if (this.ProcessSqlCEv35File(companyFileUri))
                {
                    showLogoutMessageIfFileOpenIsForbidden = true;
                    companyFileShouldOpen = true;
                }
            }

            if (companyFileShouldOpen)
            {
                // Local files and files going through an upgrade skip the entitlement check; only
                // cloud files opening without the flag must pass it.
                if (!isCloudFile || showLogoutMessageIfFileOpenIsForbidden || _controller.CheckEntitlementStatus(companyFileUri))
                {
                    OpenLogin(companyFileUri, companyFileDisplayName, noCompanyFileAvailable: false, showLogoutMessageIfFileOpenIsForbidden: showLogoutMessageIfFileOpenIsForbidden);
                }
            }
        }

        /// <summary>
        /// Asks the user to upgrade a SQL CE 3.5 file and returns true only for OK. The "Help me
        /// decide" button opens the version-upgrade help topic without closing the prompt's outcome
        /// path. The two numbers size that help button, as in the network update message.
        /// </summary>
        private bool ProcessSqlCEv35File(string companyFileUri)
        {
            var message = Languages.Company_File_Needs_Upgrading_Local_SQLCEv35;
            var version = this.Application.Version.ToString(2);

            var result = MessageBoxAlert.Show(
                MessageBoxAlertType.Information,
                message,
                Languages.Upgrade_Company_File,
                MessageBoxAlertButtons.OKCancel,
                "Upgrade to " + version,
                null,
                "Cancel",
                "Help me decide",
                25,
                67,
                () => HelpUtility.LaunchHelp(Constants.HelpFile_VersionUpgrade, this));

            if (result != DialogResult.OK)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
