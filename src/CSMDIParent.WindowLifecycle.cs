/*
 * Drives the main MDI window through its lifetime: loading saved window state and wiring menu
 * security on load, starting a background update check, showing startup prompts, and confirming
 * and tearing down on close. Load restores the window state that closing either saves or removes,
 * and the fonts that ApplySkin registers are unregistered in OnClosed. Menu availability is not
 * fixed at design time: every menu item's DropDownOpening is hooked at load and routed to
 * CheckDisplaySettings, which reads the active company file and product profile each time a menu
 * opens. The helpers after it apply the skin, report telemetry and start background loads for an
 * open company file.
 */
#region

using System;

using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities.Cryptography;
using VALNEVIK.Huxley.UI.Forms.Skin;

#endregion

namespace VALNEVIK.Huxley.Application
{
    #region

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// <b>CSMDIParent</b> is used for MDI_parent forms.
    /// </summary>
    public partial class CSMDIParent : Form, UI.API.Base.IParentForm
    {
        #region IParentForm Implementation

        /// <summary>
        /// Handles the form's Load event. Window settings are restored before the window state is
        /// chosen. The update-check services are built only when an auto-update service exists, and
        /// that check runs on a background task, so loading the form does not wait for it.
        /// </summary>
        private void MDIParent_Load(object sender, EventArgs e)
        {
            _logger.Information("Lifecycle: Main window Loading...");

            // Restores the stored form settings first, so the WindowState chosen on the next line
            // is applied on top of them.
            FormMemorySettingsHelper.RetrieveFormSettings(this, true);
            var fmas = new FormMemoryApplicationSettings();
            // Uses the state saved under this form's Name unless none is saved or it was
            // Minimized, so the window never opens minimized. For example, a saved Normal opens
            // Normal, while a saved Minimized or a missing entry opens Maximized.
            WindowState = fmas.WindowStates.ContainsKey(Name) && fmas.WindowStates[Name] != FormWindowState.Minimized ? fmas.WindowStates[Name] : FormWindowState.Maximized;

            // Lets the Window menu list the open MDI child windows.
            MainMenuStrip.MdiWindowListItem = windowMenuStrip;
            UpdateWorkingMessage("Connecting security...");
            // Must run before the menus are used, because menu enabling and visibility are only
            // recalculated through the DropDownOpening handlers attached here.
            WireUpMenuItemSecurityChecks();
            SetEntityInfoProperties();

            // The separator is shown only when the switch company file/user item is, so no
            // separator is left dangling.
            staToolStripSeparator2.Visible = switchCompanyFileUserDropItem.Visible;

            // Without an auto-update service the load finishes here, and no update dependencies,
            // progress handler or shutdown handler are created.
            if (_autoUpdatesService == null)
            {
                return;
            }

            UpdateWorkingMessage("Checking for update...");

            var uiContextProvider = new AutoUpdates.ApplicationContextProvider(_controller);
            var exceptionHandler = new AutoUpdates.AutoUpdateExceptionHandler(uiContextProvider, new AutoUpdates.FileSystem(), new AutoUpdates.AppFolderAbstraction());
            // Kept in a field so the same instance is handed to the update check below.
            _windowsShutdownHandler = new AutoUpdates.WindowsShutdownHandler(this);

            var asyncPopupNotificationService = new PopupNotificationService(this);
            // A Progress<T> created here on the UI thread raises ProgressChanged through the
            // captured synchronization context, so the handler can touch the progress box
            // directly.
            _updateProgressHandler = new Progress<UI.Forms.Controls.UpdateProgress>();
            _updateProgressHandler.ProgressChanged += (eventSender, args) =>
                {
                    // Progress reports may arrive when no progress box exists or before its window
                    // handle is created; those reports are dropped.
                    if (this._updateProgressBox != null && this._updateProgressBox.IsHandleCreated)
                    {
                        this._updateProgressBox.UpdateProgress(args);
                    }
                };
            var autoUpdateCompanyFileUpgradeService = new AutoUpdateCompanyFileUpgradeService(this);

            var telemetryTracker = new UI.Framework.Utilities.Telemetry.TelemetryTracker(
                                                        Context.Application.HuxleyVersion,
                                                        bool.Parse(Utilities.Context.ConfigurationHelper.Instance.GetAppSetting<string>("IsTelemetryEnabled", "false")));

            var releaseEntryInfoProvider = new AutoUpdates.ReleasesEntryInfoProvider();
            var networkLibraryInfoProvider = new AutoUpdates.NetworkLibraryInfoProvider();
            var valnevikInstallLocationProvider = new AutoUpdates.ValnevikInstallationLocationAbstraction();

            var autoUpdateNotification =
                new AutoUpdates.AutoUpdateNotification(
                                asyncPopupNotificationService,
                                telemetryTracker,
                                autoUpdateCompanyFileUpgradeService,
                                AutoUpdates.Configuration.Instance,
                                new AutoUpdates.AutoUpdateUserSettings(),
                                new AutoUpdates.AutoUpdateErrorNotificationMessageProvider(),
                                networkLibraryInfoProvider);

            var fileSystem = new AutoUpdates.FileSystem();
            var shellLink = new AutoUpdates.ShellLinkImpl(fileSystem, AutoUpdates.Configuration.Instance);
            // Builds the removal service together with its own registry, shortcut and process
            // dependencies. The LocalMachine registry feeds the retained-versions lookup and the
            // CurrentUser registry is passed separately.
            var retainVersionRemovalService = new AutoUpdates.RetainVersionRemovalService(
                                                      AutoUpdates.Configuration.Instance,
                                                      fileSystem,
                                                      new AutoUpdates.RetainedVersionsInfoProvider(new AutoUpdates.Registry(Microsoft.Win32.Registry.LocalMachine), AutoUpdates.Configuration.Instance),
                                                      new AutoUpdates.Registry(Microsoft.Win32.Registry.CurrentUser),
                                                      valnevikInstallLocationProvider,
                                                      new AutoUpdates.ShortcutFactory(AutoUpdates.Configuration.Instance, fileSystem, shellLink, new AutoUpdates.RetryAction()),
                                                      new AutoUpdates.SystemProcess());
            var retainedVersionsInfoProvider = new AutoUpdates.RetainedVersionsInfoProvider(new AutoUpdates.Registry(Microsoft.Win32.Registry.LocalMachine), AutoUpdates.Configuration.Instance);
            var retainVersionService = new AutoUpdates.RetainVersionService(
                                               new AutoUpdates.FileSystem(),
                                               AutoUpdates.Configuration.Instance,
                                               new AutoUpdates.RetryAction(),
                                               new AutoUpdates.Registry(Microsoft.Win32.Registry.CurrentUser),
                                               networkLibraryInfoProvider,
                                               retainedVersionsInfoProvider,
                                               new AutoUpdates.RetainOldVersionProcessStatusStore(),
                                               telemetryTracker,
                                               releaseEntryInfoProvider,
                                               valnevikInstallLocationProvider);

            // The retry service is given a fresh status store but shares the retain service,
            // network info provider, retained-versions provider and exception handler built above.
            var retainVersionRetryService = new AutoUpdates.RetainVersionRetryService(
                                                    new AutoUpdates.RetainOldVersionProcessStatusStore(),
                                                    retainVersionService,
                                                    networkLibraryInfoProvider,
                                                    retainedVersionsInfoProvider,
                                                    AutoUpdates.Configuration.Instance,
                                                    exceptionHandler);
            // LongRunning asks the scheduler for a dedicated thread, because the update check runs
            // for a long time and would otherwise hold a thread-pool thread.
            System.Threading.Tasks.Task.Factory
                  .StartNew(
                      () => _autoUpdatesService.BeginCheckForUpdateLongRunningTask(
                                  exceptionHandler,
                                  _windowsShutdownHandler,
                                  autoUpdateNotification,
                                  _updateProgressHandler,
                                  retainVersionService,
                                  retainVersionRetryService,
                                  retainVersionRemovalService),
                      TaskCreationOptions.LongRunning)
                  .ContinueWith(
                          t =>
                          {
                              // A fault surfaces as an AggregateException. Only its first inner
                              // exception is passed to a newly built exception handler, and a
                              // successful run does nothing.
                              if (t.IsFaulted && t.Exception != null)
                              {
                                  var handler = new AutoUpdates.AutoUpdateExceptionHandler(uiContextProvider, new AutoUpdates.FileSystem(), new AutoUpdates.AppFolderAbstraction());
                                  handler.Handle(t.Exception.InnerException);
                              }
                          });
        }

        /// <summary>
        /// Whenever the main window is activated, a visible, undisposed sign-out dialog is brought
        /// back in front of it, so the dialog is not hidden behind the main window.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (_activeSignOutDialog != null && !_activeSignOutDialog.IsDisposed && _activeSignOutDialog.Visible)
            {
                _activeSignOutDialog.Activate();
                _activeSignOutDialog.BringToFront();
            }
        }

        /// <summary>
        /// Runs the startup prompts once the window is first shown. If the view model allows the
        /// import assist application, only that window opens. Otherwise the OS and retained-version
        /// warnings come before the welcome window. An ObjectDisposedException raised anywhere in
        /// that sequence is swallowed and the method simply ends.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            _logger.Information("Lifecycle: Showing Main window...");
            if (_viewModel.AllowOpenImportAssistApplication)
            {
                this.SetupImportAssistApplication();
                this.ShowImportAssistWindow();
            }
            else
            {
                try
                {
                    var isWin7OrLower = Utilities.General.GeneralHelper.GetOSInfo().IsWin7OrLower;
                    // A retained older version counts only when the auto-updater is installed and
                    // the app was not started with an auto-launch parameter.
                    var isPreviousVersionRetained = _autoUpdateApplicationHelper.IsAutoUpdateRetainedVersion() && _autoUpdateApplicationHelper.IsAutoUpdaterInstalled() && string.IsNullOrEmpty(this.AutoLaunchParam);
                    // Brings the window forward before either modal prompt, so the message box
                    // opens over the main window.
                    if (isWin7OrLower || isPreviousVersionRetained)
                    {
                        this.Activate();
                        BringToFront();
                    }

                    if (isWin7OrLower)
                    {
                        UI.Utilities.MessageBoxAlert.Show(
                            title: UI.Resources.Languages.AccountRight_WindowsUpgradeWarningMessage,
                            caption: UI.Resources.Languages.AccountRight_WindowsUpgradeWarningTitle,
                            parent: this,
                            okButtonText: UI.Resources.Languages.MessageBoxAlert_Close);
                    }

                    if (isPreviousVersionRetained)
                    {
                        // Formats only the major and minor parts of the version. For example,
                        // version 3.7.2 becomes "3.7", which is used in the message, the checkbox
                        // text and the "Open 3.7" button.
                        var currentVersion = $"{Application.Version.Major}.{Application.Version.Minor}";

                        if (UI.Utilities.MessageBoxAlert.Show(
                            title: string.Format(UI.Resources.Languages.AccountRight_OlderVersionWarningMessage, currentVersion), 
                            caption: UI.Resources.Languages.AccountRight_OlderVersionWarningTitle,
                            mbaType: UI.Utilities.MessageBoxAlertButtons.YesNo,
                            optionsCheckBoxText: string.Format(UI.Resources.Languages.AccountRight_OlderVersion_WillBeUninstalled, currentVersion),
                            yesButtonText : "Open latest version",
                            noButtonText: "Open " + currentVersion,
                            parent: this,
                            options: null,
                            auxiliaryLinkText: AutoUpdates.Configuration.Instance.VersionRetainProcessLearnMoreLink) == DialogResult.Yes)
                        {
                            // The application exits only when the user picks Yes and the
                            // auto-updater actually launches. If the launch fails, or the user
                            // picks No, the code falls through to the welcome window.
                            if (_autoUpdateApplicationHelper.LaunchAutoUpdater())
                            {
                                this.ExitApplication();
                                return;
                            }
                        }
                    }

                    ShowWelcomeWindow(true);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Setting the cursor spreads it to the menu strip, the status strip and each status-strip
        /// part, so a wait cursor covers the whole window frame.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                // All assignments run inside one delegate passed to InvokeSafe, so every control
                // is updated in the same call.
                this.InvokeSafe(
                    () =>
                        {
                            base.Cursor = value;
                            menuStrip.Cursor = value;
                            statusStrip.Cursor = value;

                            if (this.baseStatusText != null)
                            {
                                // Setting any cursor also makes the base status text visible.
                                this.baseStatusText.Visible = true;
                                this.baseStatusText.Cursor = value;
                            }

                            if (this.tssStatusText != null)
                            {
                                this.tssStatusText.Cursor = value;
                            }

                            if (this.tssProgressGreyBarLable != null)
                            {
                                this.tssProgressGreyBarLable.Cursor = value;
                            }

                            if (this.tssProgressGreyBarUpdateLable != null)
                            {
                                this.tssProgressGreyBarUpdateLable.Cursor = value;
                            }

                            if (this.tsProgressBarPipe != null)
                            {
                                this.tsProgressBarPipe.Cursor = value;
                            }

                            if (this.tssAlerts != null)
                            {
                                this.tssAlerts.Cursor = value;
                            }

                            if (this.marqueeProgressBar != null)
                            {
                                this.marqueeProgressBar.Cursor = value;
                            }

                            if (this.tssWorking != null)
                            {
                                this.tssWorking.Cursor = value;
                            }

                            if (this.working != null)
                            {
                                this.working.Cursor = value;
                            }

                            if (this.tssProgress != null)
                            {
                                this.tssProgress.Cursor = value;
                            }

                            if (this.tssSoleUserModeIndicator != null)
                            {
                                this.tssSoleUserModeIndicator.Cursor = value;
                            }

                            if (this.tssSoleUserMode != null)
                            {
                                this.tssSoleUserMode.Cursor = value;
                            }

                            if (this.tssSoleUserModeSplit != null)
                            {
                                this.tssSoleUserModeSplit.Cursor = value;
                            }

                            // The links strip and the company file strip are set inside the checks
                            // on their host items, without null checks of their own.
                            if (this.tssLinks != null)
                            {
                                this.tssLinks.Cursor = value;
                                this.linksStrip.Cursor = value;
                            }

                            if (this.tssCompanyFile != null)
                            {
                                this.tssCompanyFile.Cursor = value;
                                this.companyFileStrip.Cursor = value;
                            }

                            if (this.staToolStripSeparator1 != null)
                            {
                                this.staToolStripSeparator1.Cursor = value;
                            }

                            if (this.staToolStripSeparator2 != null)
                            {
                                this.staToolStripSeparator2.Cursor = value;
                            }

                            if (this.staToolStripSeparator3 != null)
                            {
                                this.staToolStripSeparator3.Cursor = value;
                            }

                            if (this.staToolStripSeparator4 != null)
                            {
                                this.staToolStripSeparator4.Cursor = value;
                            }

                            if (this.tssLocation != null)
                            {
                                this.tssLocation.Cursor = value;
                            }

                            if (this.staToolStripSeparator5 != null)
                            {
                                this.staToolStripSeparator5.Cursor = value;
                            }

                            if (this.tssUser != null)
                            {
                                this.tssUser.Cursor = value;
                            }
                        });
            }
        }

        /// <summary>
        /// Runs the close sequence. It asks for confirmation when other windows are open, saves or
        /// clears the window state, closes the company file and checks for pending updates. Any of
        /// these can cancel the close. Any exception is passed to Program.HandleFatalException
        /// instead of escaping the handler.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                _logger.Information("Lifecycle: Huxley Client shutdown requested. CloseReason={0}", e.CloseReason);
                // Closes requested through Application.Exit skip the prompt. Other close reasons
                // prompt only when view forms or report windows are open.
                if (e.CloseReason != CloseReason.ApplicationExitCall
                    && (UIViewPresenter.HasFormsOpen() || _reportFactoryWrapper.GetCurrentlyOpenedWindowsCount() > 0))
                {
                    if (this._messageBoxAlert.Show(
                        UI.Utilities.MessageBoxAlertType.Question,
                        UI.Resources.Languages.AccountRight_ClosingConfirmationMessage_Text,
                        UI.Resources.Languages.AccountRight_ClosingConfirmationMessage_Title,
                        UI.Utilities.MessageBoxAlertButtons.YesNo) != DialogResult.Yes)
                    {
                        // Any answer other than Yes cancels the close and leaves every window
                        // open.
                        e.Cancel = true;
                        _logger.Information("Lifecycle: Huxley Client shutdown cancelled. CancelReason=UserDeclinedClose, CloseReason={0}", e.CloseReason);
                        return;
                    }

                    // Runs after the user has agreed, so open windows do not ask for their own
                    // confirmation a second time.
                    UIViewPresenter.HideConfirmationMessageOnOpenWindows();
                }

                e.Cancel = false;

                // Window settings and the company file are handled only while a company file is
                // open. The context is disposed when this block ends.
                using (var uiContext = _controller.GetNewMdiParentContext())
                {
                    if (UIViewPresenter.ActiveCompanyFile != null)
                    {
                        // The window layout is saved only for a signed-in user who has
                        // SaveWindowSizes on.
                        if (uiContext.CurrentUser != null && uiContext.UserPreferences.SaveWindowSizes)
                        {
                            FormMemorySettingsHelper.SaveFormSettings(this);
                        }
                        else
                        {
                            // Otherwise the stored state for this form is removed, so the next
                            // load falls back to Maximized.
                            var fmas = new FormMemoryApplicationSettings();
                            var key = Name;
                            if (fmas.WindowStates.ContainsKey(key))
                            {
                                fmas.WindowStates.Remove(key);
                                fmas.Save();
                            }
                        }

                        // CloseCompanyFile returns false to refuse closing; that refusal becomes a
                        // cancelled close. The argument tells it whether the user started the
                        // close.
                        e.Cancel = !_controller.CloseCompanyFile(e.CloseReason == CloseReason.UserClosing);
                        if (e.Cancel)
                        {
                            _logger.Information("Lifecycle: Huxley Client shutdown cancelled. CancelReason=CompanyFileCloseCancelled, CloseReason={0}", e.CloseReason);
                            return;
                        }
                    }
                }

                if (System.Windows.Forms.Application.OpenForms.OfType<UI.API.Base.IViewForm>().Any())
                {
                    e.Cancel = true;
                }

                e.Cancel = CheckPendingUpdates();
                if (e.Cancel)
                {
                    _logger.Information("Lifecycle: Huxley Client shutdown cancelled. CancelReason=PendingUpdates, CloseReason={0}", e.CloseReason);
                }

                (_activityMonitor as IDisposable)?.Dispose();

                if (!e.Cancel)
                {
                    _logger.Information("Lifecycle: Huxley Client shutdown proceeding. CloseReason={0}", e.CloseReason);
                }

                // Called last, so FormClosing subscribers see the final Cancel value.
                base.OnFormClosing(e);
            }
            catch (Exception ex)
            {
                Program.HandleFatalException(ex);
            }
        }

        /// <summary>
        /// Runs after the window has closed. The base handlers run first, then the controller is
        /// disposed, fonts registered by ApplySkin are released and the open company file is
        /// cleaned up. Exceptions go to Program.HandleFatalException.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            try
            {
                base.OnClosed(e);

                _controller.Dispose();

                UI.Framework.Skin.FontManager.Instance.UnregisterAll();

                if (UIViewPresenter.ActiveCompanyFile != null)
                {
                    UIViewPresenter.ActiveCompanyFile.Cleanup();
                }
            }
            catch (Exception ex)
            {
                Program.HandleFatalException(ex);
            }
        }

        /// <summary>
        /// Get the UIViewPresenter.
        /// </summary>
        public UI.API.Base.IUIViewPresenter UIViewPresenter { get; private set; }

        /// <summary>
        /// Setting the font also applies it to the menu strip and the status strip, which would
        /// otherwise keep their own fonts.
        /// </summary>
        public Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
                this.menuStrip.Font = value;
                this.statusStrip.Font = value;
            }
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Walks only the top-level menu entries that are ToolStripMenuItems. Separators and other
        /// item types are skipped, along with anything nested under them. This is called once, from
        /// Load.
        /// </summary>
        private void WireUpMenuItemSecurityChecks()
        {
            foreach (object child in menuStrip.Items)
            {
                var item = child as ToolStripMenuItem;
                if (item != null)
                {
                    RecursiveWireUpMenuItemSecurityChecks(item);
                }
            }
        }

        /// <summary>
        /// Attaches the DropDownOpening handler to this item and then to every ToolStripMenuItem
        /// beneath it, depth first. Calling it again on the same item would attach the handler
        /// again.
        /// </summary>
        private void RecursiveWireUpMenuItemSecurityChecks(ToolStripMenuItem tsmi)
        {
            tsmi.DropDownOpening += menuItem_DropDownOpening;
            foreach (var child in tsmi.DropDownItems)
            {
                var item = child as ToolStripMenuItem;
                if (item != null)
                {
                    RecursiveWireUpMenuItemSecurityChecks(item);
                }
            }
        }

        /// <summary>
        /// Each hooked menu raises this handler, but only three parent menus trigger a check, each
        /// on one child: Lists checks Currencies, Help checks Diagnostics, and Banking checks Loans
        /// and Finance. Because it runs on every opening, the result follows the current company
        /// file and product.
        /// </summary>
        private void menuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (sender == listsMenuStrip)
            {
                CheckDisplaySettings(this.mniCurrencies);
            }

            if (sender == helpMenuStrip)
            {
                CheckDisplaySettings(this.tsDiagnostics);
            }
            if (sender == this.bankingToolStripMenuItem)
            {
                this.CheckDisplaySettings(this.loansAndFinanceToolStripMenuItem);
            }
        }

        /// <summary>
        /// Sets whether a launch menu item is enabled and shown. Items that are not
        /// ScreenLaunchMenuItems, and view types with no case below, are left as they were.
        /// </summary>
        private void CheckDisplaySettings(ToolStripItem menuItem)
        {
            if (menuItem is UI.Forms.Controls.ScreenLaunchMenuItem)
            {
                var slMenuItem = menuItem as UI.Forms.Controls.ScreenLaunchMenuItem;
                // An item that needs a company file stays listed but disabled while no file is
                // open.
                if (slMenuItem.RequireOpenCompanyFile && UIViewPresenter.ActiveCompanyFile == null)
                {
                    menuItem.Enabled = false;
                    menuItem.Available = true;
                }
                else
                {
                    switch (slMenuItem.FormTypeId)
                    {
                        case UI.API.Base.UIViewType.About:
                        case UI.API.Base.UIViewType.Preferences:
                        case UI.API.Base.UIViewType.AuthoriseConnection:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.Lists:
                        case UI.API.Base.UIViewType.ItemList:
                        case UI.API.Base.UIViewType.CurrencyList:
                            // List views depend on the product. PreSetup, SuiteNonPayroll and
                            // Standard hide the item and the tssLists4 separator. ProductNonPar
                            // shows them only for a multi-currency file, so a single-currency file
                            // leaves the item enabled but hidden. Other product codes change
                            // nothing.
                            switch (UIViewPresenter.ProductProfile.ProductCode)
                            {
                                case ProductCode.PreSetup:
                                case ProductCode.SuiteNonPayroll:
                                case ProductCode.Standard:
                                    menuItem.Enabled = false;
                                    menuItem.Available = false;
                                    this.tssLists4.Available = false;
                                    break;
                                case ProductCode.ProductNonPar:
                                    menuItem.Enabled = true;
                                    var multi = this.IsCompanyFileMultiCurrency;
                                    menuItem.Visible = multi;
                                    this.tssLists4.Available = multi;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case UI.API.Base.UIViewType.FMRDetailsList:
                        case UI.API.Base.UIViewType.FMRLineItemList:
                        case UI.API.Base.UIViewType.TableOfContents:
                        case UI.API.Base.UIViewType.Diagnostics:
                        case UI.API.Base.UIViewType.ApplicationUpgradeResume:
                        case UI.API.Base.UIViewType.ApplicationInitialistion:
                        case UI.API.Base.UIViewType.ApplicationUpgradeInitialisation:
                        case UI.API.Base.UIViewType.ApplicationSecurityLogMonitor:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.InquiryCustomer:
                        case UI.API.Base.UIViewType.InquirySupplier:
                        case UI.API.Base.UIViewType.InquiryItem:
                        case UI.API.Base.UIViewType.InquiryJob:
                        case UI.API.Base.UIViewType.InquiryCategory:
                        case UI.API.Base.UIViewType.InquiryEmployee:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.SalesAnalysis:
                        case UI.API.Base.UIViewType.PurchaseAnalysis:
                        case UI.API.Base.UIViewType.ItemAnalysis:
                        case UI.API.Base.UIViewType.JobAnalysis:
                        case UI.API.Base.UIViewType.ActivitySlipAnalysis:
                        case UI.API.Base.UIViewType.TransactionJournal:
                        case UI.API.Base.UIViewType.RecurringTransactions:
                        case UI.API.Base.UIViewType.ToDoList:
                        case UI.API.Base.UIViewType.CompanyDataAuditor:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.CustomerOpenOrder:
                        case UI.API.Base.UIViewType.SupplierOpenOrder:
                        case UI.API.Base.UIViewType.ExpiringOrders:
                        case UI.API.Base.UIViewType.ExpiringQuotes:
                            menuItem.Enabled = true;
                            menuItem.Enabled = true;
                            break;
                        case UI.API.Base.UIViewType.CustomerHistoricalSales:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.InquiryFinancialBudget:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.InquiryLocation:
                            menuItem.Enabled = true;
                            menuItem.Available = true;
                            break;
                        case UI.API.Base.UIViewType.PurchaseAmendOrderDelivery:
                            // Shown only for online files in the CA compliance region, and the
                            // tssBanking5 separator follows the same visibility. For example, a CA
                            // desktop file hides both.
                            using (var uiContext = _controller.GetNewMdiParentContext())
                            {
                                var complianceRegion = uiContext.ProductProfile.ComplianceRegion;
                                var isOnlineFile = UIViewPresenter.ActiveCompanyFile.IsOnlineFile;
                                var visible = complianceRegion == ComplianceRegion.CA && isOnlineFile;

                                menuItem.Visible = visible;
                                this.tssBanking5.Visible = visible;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the skin chosen for the company file. The SkinManager feature flag is looked up
        /// by the licence's data file GUID as a string, or by an empty string when the licence or
        /// GUID is absent.
        /// </summary>
        private void ApplySkin(UI.API.Base.IUICompanyFile companyFile)
        {
            var skin = UI.Framework.Skin.HuxleySkinManager.Instance;
            skin.IsEnabled = _featureManager.IsEnabled(UI.API.Enums.Features.SkinManager, companyFile.Licence?.DataFileGuid?.ToString() ?? string.Empty);

            // Font registration and skin configuration happen only on the first enabled call,
            // because skinSwitcher.Active stays true afterwards.
            if (skin.IsEnabled && !this.skinSwitcher.Active)
            {
                UI.Framework.Skin.FontManager.Instance.Register("Fluent.System.Icons.Merged.SegoeUI.ttf");
                UI.Forms.Skin.SkinConfigurationExtensions.Configure(UI.Framework.Skin.SkinConfiguration.Instance)
                    .ScreenOn<CSMDIParent>();

                this.skinSwitcher.Active = true;
                this.skinSwitcher.ApplySkin();
            }

            var fmas = new FormMemoryApplicationSettings();
            // Any saved "CommandCentre" size is removed on every call, whether the skin is on or
            // not.
            if (fmas.Sizes.ContainsKey("CommandCentre"))
            {
                fmas.Sizes.Remove("CommandCentre");
                fmas.Save();
            }

            // The New skin is used only when the feature is on and the active company file is
            // online; every other case gets Default.
            skin.CurrentSkin = skin.IsEnabled && UIViewPresenter.ActiveCompanyFile.IsOnlineFile ? UI.Framework.Skin.HuxleySkin.New : UI.Framework.Skin.HuxleySkin.Default;
        }

        /// <summary>
        /// Does its work synchronously and then returns a completed task, so awaiting it adds no
        /// delay.
        /// </summary>
        private System.Threading.Tasks.Task ProcessIncidentIdFile(Guid dataFileGuid)
        {
            var autoUpdateExceptionDelayedEnricher = new AutoUpdates.AutoUpdateExceptionDelayedEnricher(new AutoUpdates.AppFolderAbstraction(), new AutoUpdates.FileSystem());
            autoUpdateExceptionDelayedEnricher.EnrichExceptionWithCompanyFileId(dataFileGuid);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Gathers the open company file's attributes and sends them to the telemetry tracker,
        /// together with the identity token and the open event. Missing values default to empty
        /// strings or Unknown.
        /// </summary>
        private void TrackOpenCompanyFile()
        {
            using (var uiContext = _controller.GetNewMdiParentContext())
            {
                string productCode = string.Empty;
                string serialNumberHash = string.Empty;
                string loginSessionId = string.Empty;
                string dataFileGuid = string.Empty;
                string myUserId = string.Empty;
                ComplianceRegion complianceRegion = ComplianceRegion.Unknown;
                var isReadOnlyMode = uiContext.IsReadOnly;

                if (uiContext != null)
                {
                    complianceRegion = uiContext.ProductProfile != null ? uiContext.ProductProfile.ComplianceRegion : ComplianceRegion.Unknown;
                    productCode = uiContext.ProductProfile != null ? uiContext.ProductProfile.ProductCode.GetLocalisedText() : string.Empty;
                    // Only a SHA-256 hex hash of the serial number is sent; the serial number
                    // itself is not.
                    serialNumberHash = uiContext.CompanyLicence != null && !string.IsNullOrEmpty(uiContext.CompanyLicence.SerialNumber) ? uiContext.CompanyLicence.SerialNumber
                        .GenerateSHA256HashedTextAsHexadecimal() : string.Empty;
                    loginSessionId = uiContext.LoginSessionId.HasValue ? uiContext.LoginSessionId.ToString() : string.Empty;
                    dataFileGuid = uiContext.CompanyLicence?.DataFileGuid == null ? string.Empty : uiContext.CompanyLicence.DataFileGuid.ToString();
                    myUserId = uiContext.CloudContext?.MyUserId == null ? string.Empty : uiContext.CloudContext.MyUserId.ToString();
                }

                // Nothing is tracked only when all three are unknown: no data file GUID, an
                // Unknown file type and an Unknown region. For example, a CA file with no GUID is
                // still tracked, with an empty GUID.
                if (string.IsNullOrEmpty(dataFileGuid) && _viewModel.CompanyFileType == UI.API.Enums.CompanyFileType.Unknown && complianceRegion == ComplianceRegion.Unknown)
                {
                    return;
                }
                _telemetryTracker.SetCompanyFileAttributes(dataFileGuid, _viewModel.CompanyFileType.ToString(), complianceRegion.ToString(), productCode, serialNumberHash, loginSessionId);
                _telemetryTracker.SetIdentityToken(myUserId);
                // A missing preferences object reports the backup-on-close prompt as false.
                _telemetryTracker.TrackOpenCompanyFile(isReadOnlyMode, uiContext.UserPreferences?.PromptForDataBackupOnClose ?? false);
            }
        }

        /// <summary>
        /// Requests feature settings with the active company file's cancellation token, so this
        /// needs a company file to be open.
        /// </summary>
        private void StartGetFeatureSettingsTask()
        {
            _controller.RetrieveFeatureSettings(this.UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token);
        }

        /// <summary>
        /// Starts the merchant configuration load without waiting for it. The token only stops the
        /// task from starting if it is already cancelled by then.
        /// </summary>
        private void StartRetrievingMerchantConfigFromExternalServicesTask()
        {
            Task.Run(() => _controller.LoadMerchantConfigurationFromExternalServices(), this.UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token).ContinueWith(
                t =>
                {
                    // The continuation runs only when the load faults. Each flattened inner
                    // exception is logged separately, and nothing is rethrown.
                    foreach (var ex in t.Exception.Flatten().InnerExceptions)
                    {
                        _logger.ErrorException("Failed call to external services to retrieving merchant configuration", ex);
                    }
                }, TaskContinuationOptions.OnlyOnFaulted);
        }
        #endregion
    }
}
