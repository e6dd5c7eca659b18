/*
 * Opens and creates company files and adjusts the main window's menus for the current product
 * profile and region. OpenCompanyFile takes a selection, either from the welcome flow or from
 * ShowLibraryBrowser, which marks its result as chosen in the library browser. It optionally
 * performs SSO login for cloud files, verifies the file unless it came from the browser, then
 * opens it, passing failures to controller handlers that may return a replacement selection.
 * Background tasks tied to the active file's cancellation token run the retail import and the
 * reminders check, and the reminders path waits for the flag set by ShowCommandCentre before
 * showing reminders on the UI thread. CreateNewCompanyFile and MigrateCompanyFile close the
 * current file, show a wizard dialog and hand a successful result to OpenLogin, otherwise
 * returning to the welcome window.
 */
namespace VALNEVIK.Huxley.Application
{
    #region Using Directives

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.ComponentModel;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Windows.Forms;
    using System.Management;
    using Huxley.UI.API.Base;
    using VALNEVIK.Huxley.API;
    using VALNEVIK.Huxley.API.Configuration;
    using PAPI = Huxley.UI.API;
    using VALNEVIK.Huxley.UI.Controllers.ToDoList;
    using VALNEVIK.Huxley.UI.Controllers.Welcome;
    using VALNEVIK.Huxley.UI.Framework.ControllerToView;
    using VALNEVIK.Huxley.UI.Model.Facades.Library;
    using Microsoft.Win32;
    using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
    using VALNEVIK.Huxley.API.Services.Helpers.MigratorService;
    using VALNEVIK.Huxley.UI.Utilities;
    using VALNEVIK.Huxley.Utilities.Context;
    using VALNEVIK.Huxley.UI.Controllers.Application;
    using Properties;
    using Utilities;
    using System.IO.Compression;

    #endregion

    public partial class CSMDIParent : Form, IParentForm
    {
        #region Private methods

        /// <summary>
        /// Returns null when the file opened, when the user declined, when SSO login failed or when
        /// a general exception was handled; it returns a non-null selection only when
        /// HandleHuxleyApplicationException supplies a replacement, and rethrows when a handler
        /// declines.
        /// </summary>
        internal WelcomeSelectionInformation OpenCompanyFile(WelcomeSelectionInformation welcomeSelectionInfo)
        {
            _logger.Information("Company File: company file open started.");
            // The transaction is finished only on the path where a company file is active after
            // the open attempt.
            var openCompanyFileTrace = VALNEVIK.Huxley.Application.Logging.Trace.TracerProvider.Current.StartTransaction(
                "open company file transaction",
                "open company file"
            );

            var isCompanyFileCloudFile = CompanyFileConstants.IsCloudFile(welcomeSelectionInfo.FileName);
            // The && chain attempts SSO login only for cloud files with the SSO flow enabled, and
            // a failed login returns before LastLaunchedCompanyFile is changed.
            if (isCompanyFileCloudFile && VALNEVIK.Huxley.UI.Model.Feature.SsoServices.IsSsoFlowEnabled() && !this.PerformSsoLoginForCloudFile())
            {
                _logger.Information("Company File: company file open aborted. Reason=SsoLoginFailed");
                return null;
            }

            // fileName starts as the selected name but may be replaced through the ref argument of
            // CheckCanOpenCompanyFile; the replaced name is what gets opened and what the later
            // handler receives.
            string fileName = welcomeSelectionInfo.FileName;
            // Records the name as selected, before verification, so it is kept even when
            // verification is declined or throws.
            this.LastLaunchedCompanyFile = fileName;
            _logger.Debug(string.Format("SwitchUser(Preparing): {0}",
                (LastLaunchedCompanyFile ?? "No information")));

            // Files picked in the library browser skip CheckCanOpenCompanyFile entirely and go
            // straight to the open step.
            if (!welcomeSelectionInfo.SelectedInLibraryBrowser)
            {
                try
                {
                    // A false result means the user cancelled during verification, so nothing is
                    // opened.
                    if (!this._controller.CheckCanOpenCompanyFile(welcomeSelectionInfo.FileName, ref fileName))
                    {
                        _logger.Information("Company File: company file open aborted. Reason=VerificationDeclined");
                        return null; // Operation cancelled by the user
                    }
                }
                catch (HuxleyApplicationException e)
                {
                    _logger.ErrorException("Failed to CheckCanOpenCompanyFile.", e);

                    // The handler gets the original selected name, not the possibly replaced
                    // fileName; a false result rethrows with "throw;" so the original stack trace
                    // is kept.
                    if (!this._controller.HandleHuxleyApplicationException(e, welcomeSelectionInfo.FileName,
                            welcomeSelectionInfo.SelectedInLibraryBrowser,
                            out WelcomeSelectionInformation welcomeSelectionResultInfo))
                    {
                        throw;
                    }
                    return welcomeSelectionResultInfo;
                }
                catch (Exception ex)
                {
                    _logger.ErrorException("Failed to CheckCanOpenCompanyFile.", ex);

                    // ForceCompanyLogoutAndRedirectToLogin is passed as a callback the handler may
                    // use; when the handler accepts the exception the method returns null without
                    // opening.
                    if (!this._controller.HandleExceptionOnOpenCompanyFile(isCompanyFileCloudFile,
                            welcomeSelectionInfo.FileName, ex,
                            this.ForceCompanyLogoutAndRedirectToLogin))
                    {
                        throw;
                    }

                    return null;
                }
            }
            else
            {
                _logger.Information("Company File: open verification skipped. Reason=SelectedInLibraryBrowser");
            }

            try
            {
                // Reset before each attempt so a value left by an earlier open does not carry into
                // this one.
                this._exitAsAnotherVersionIsOpening = false;
                OpenCompanyFileWithVersionCheck(fileName, welcomeSelectionInfo.FileDisplayName, false);

                // OpenCompanyFileWithVersionCheck returns nothing, so success is judged by whether
                // an active company file exists afterwards.
                if (UIViewPresenter.ActiveCompanyFile != null)
                {
                    openCompanyFileTrace.Finish();
                    _logger.Information("Company File: company file open succeeded.");
                }
                else
                {
                    _logger.Information("Company File: company file open did not complete. Reason=NoActiveCompanyFileAfterOpen");
                }
            }
            catch (HuxleyApplicationException e)
            {
                // Only HuxleyApplicationException is caught around the open step; any other
                // exception propagates to the caller.
                _logger.ErrorException(string.Format("Company File: company file open failed. ExceptionCode={0}", e.ExceptionCode), e);

                if (!this._controller.HandleHuxleyApplicationException(e, fileName,
                        welcomeSelectionInfo.SelectedInLibraryBrowser,
                        out WelcomeSelectionInformation welcomeSelectionResultInfo))
                {
                    throw;
                }
                return welcomeSelectionResultInfo;
            }
            // Both a completed and an incomplete open end here with null, so callers cannot tell
            // them apart from the return value.
            return null;
        }

        /// <summary>
        /// Shows the library browser as a modal dialog and turns its result into a selection
        /// flagged SelectedInLibraryBrowser; a previous-version result exits the application and an
        /// upload action uploads an offline file, both returning null.
        /// </summary>
        private WelcomeSelectionInformation ShowLibraryBrowser(UILibraryItem defaultLibraryItem = null)
        {
            var allowOnlineState = GetLibraryBrowserAllowOnlineState();

            // The parameter array is positional: the browser action, the item to preselect (may be
            // null), the allow-online state and the Application object.
            var actionInfo = new EntityInfo(null,
                null,
                new object[]
                {
                    LibraryBrowserActionParameter.ChangeCompanyAndLogin, defaultLibraryItem, allowOnlineState,
                    Application
                });

            Logger.Information("ShowLibraryBrowser(): Creating LibraryBrowser UI");
            var result = UIViewPresenter.ShowUIViewDialog(UIViewType.LibraryBrowser, actionInfo) as UILibraryBrowserResult;

            // The "as" cast yields null both for a cancelled dialog and for a result of another
            // type, and both return null.
            if (result == null) return null;

            if (result is UILibraryBrowserResultPreviousVersion)
            {
                ExitApplication();
                return null;
            }

            var selection = WelcomeSelection.NotSet;
            var isCompanyFileOnline = false;
            // Stays null except for an online file chosen in the browser, where it is parsed from
            // the returned file name.
            Guid? onlineCompanyFileId = new Guid?();
            string displayName = null;
            string companyFileUri = null;

            // For an online result, an action other than the three checked here leaves selection
            // as NotSet with no file name.
            if (result is UILibraryBrowserResultOnline resultOnline)
            {
                if (resultOnline.Action == UILibraryBrowserResultOnlineAction.UploadOfflineCompanyFile)
                {
                    UploadOfflineCompanyFile();
                    //resultWelcome is null, so that the user can not open any company file.
                    return null;
                }

                // For a locally held online file only the option is set; FileName and
                // FileDisplayName stay null in the returned selection.
                if (resultOnline.Action == UILibraryBrowserResultOnlineAction.LocalOnlineCompanyFileSelected)
                {
                    selection = WelcomeSelection.OpenCompanyFile;
                }

                // Only this branch sets IsOnline to true; the returned FileName is the online URI
                // and FileId is derived from it.
                if (resultOnline.Action == UILibraryBrowserResultOnlineAction.OnlineCompanyFileSelected)
                {
                    selection = WelcomeSelection.SelectOnlineCompanyFile;
                    onlineCompanyFileId = CompanyFileConstants.GetOnlineCompanyFileId(resultOnline.FileName);
                    companyFileUri = resultOnline.FileName;
                    displayName = resultOnline.DisplayName;
                    isCompanyFileOnline = true;
                }
            }
            else
            {
                // Any result that is not an online result is treated as SelectOnlineCompanyFile
                // with IsOnline false and a URI resolved from the result.
                selection = WelcomeSelection.SelectOnlineCompanyFile;
                displayName = result.DisplayName;
                companyFileUri = GetCompanyFileUriFromLibraryBrowserResult(result);
            }

            // SelectedInLibraryBrowser set to true is what later makes OpenCompanyFile skip its
            // verification step.
            return new WelcomeSelectionInformation
            {
                SelectedOption = selection,
                FileId = onlineCompanyFileId,
                FileName = companyFileUri,
                FileDisplayName = displayName,
                IsOnline = isCompanyFileOnline,
                SelectedInLibraryBrowser = true,
            };
        }

        /// <summary>
        /// Returns null without opening a second browser when one is already visible and not
        /// force-closed, bringing it forward and reactivating this form instead.
        /// </summary>
        private WelcomeSelectionInformation ShowLibraryBrowserIfNotOpen(UILibraryItem defaultLibraryItem = null)
        {
            var libraryBrowser = UIViewPresenter.GetOpenFormOfType(UIViewType.LibraryBrowser);
            if (libraryBrowser != null && libraryBrowser.Visible && !libraryBrowser.IsForceClosed)
            {
                //Never use Activate() because Frame Rate is not smooth 
                //for other Forms of type ClickOnceUpdateBase in Orca
                libraryBrowser.BringToFront();
                this.Activate();
                return null;
            }

            return ShowLibraryBrowser(defaultLibraryItem);
        }

        /// <summary>
        /// Shows the Command Centre, then sets the flag that StartShowRemindersDialogLaterTask
        /// polls, and finally opens the Cash Flow view hidden.
        /// </summary>
        private void ShowCommandCentre()
        {
            var actionInfo = new EntityInfo(null, null, null, this._dateTimeProvider, this._reportFactoryWrapper,
                this._browserUtility);

            UIViewPresenter.ShowUIView(UIViewType.CommandCentre, actionInfo);

            // Set only after ShowUIView returns, so the reminders task keeps waiting until the
            // Command Centre has been shown.
            _commandCentreShown = true;

            UIViewPresenter.OpenUIViewHidden(UIViewType.CashFlow, EntityInfo.Empty);
        }

        /// <summary>
        /// Runs on the default thread-pool scheduler under the active file's token;
        /// ActiveCompanyFile is read when the task is scheduled, so a company file must be open,
        /// and a token already cancelled stops the task from running.
        /// </summary>
        private Task StartRetailManagerImportTask()
        {
            return Task.Factory.StartNew(() =>
                {
                    // Each task creates and disposes its own context instead of sharing one with
                    // the UI thread.
                    using (var privateContext = this._controller.GetNewMdiParentContext())
                    {
                        if (privateContext.CompanyPreferences.UseRetailManager)
                        {
                            this._controller.ImportRetailManagerTask();
                        }
                    }
                },
                UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token,
                TaskCreationOptions.None,
                TaskScheduler.Default);
        }

        /// <summary>
        /// Fire-and-forget: the task is not returned, so its failures surface only through the
        /// handlers inside it.
        /// </summary>
        private void StartRemindersTask()
        {
            Task.Factory.StartNew(() =>
                {
                    using (var privateContext = this._controller.GetNewMdiParentContext())
                    {
                        try
                        {
                            var dueReminders = RemindersController.GetDueReminders(privateContext);

                            // Defaults to true so that if reading the token throws, for example
                            // because the active file or its token source is gone, the run is
                            // treated as cancelled and the cache is cleared.
                            bool cancellationTokenIsCancellationRequested = true;
                            try
                            {
                                cancellationTokenIsCancellationRequested =
                                    UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token
                                        .IsCancellationRequested;
                            }
                            catch
                            {
                            }

                            // Reminders are shown only when at least one is due and the file's
                            // token is not cancelled; for example, three due reminders with a live
                            // token start the delayed dialog task.
                            if (dueReminders.Any() && !cancellationTokenIsCancellationRequested)
                            {
                                StartShowRemindersDialogLaterTask();
                            }
                            else
                            {
                                RemindersController.ClearDueRemindersCache();
                                // Reset stops the login stopwatch and sets its elapsed time back
                                // to zero.
                                this._loginStopWatch.Reset();
                            }
                        }
                        catch (ObjectDisposedException)
                        {
                            //Expected scenario, ignore
                        }
                        catch (Exception e)
                        {
                            // Any other failure in the background check is passed to the
                            // application's fatal-exception handler.
                            Program.HandleFatalException(e);
                        }
                    }
                },
                UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token,
                TaskCreationOptions.None,
                TaskScheduler.Default);
        }

        /// <summary>
        /// Polls every 50 ms until the Command Centre flag is set or the login stopwatch reaches
        /// 6000 ms; if login began 2000 ms earlier the wait lasts at most about 4000 ms more, then
        /// the reminders view opens on the UI thread.
        /// </summary>
        private void StartShowRemindersDialogLaterTask()
        {
            Task.Factory.StartNew(() =>
                {
                    while (!this._commandCentreShown && this._loginStopWatch.ElapsedMilliseconds < 6000)
                    {
                        Thread.Sleep(50);
                    }
            
                    // Reset here so the same stopwatch value does not shorten a later wait.
                    this._loginStopWatch.Reset();

                    Action showTodaysReminders = () =>
                    {
                        UIViewPresenter.OpenUIViewHidden(VALNEVIK.Huxley.UI.API.Base.UIViewType.TodaysReminders,
                            EntityInfo.Empty);
                        
                        RemindersController.ClearDueRemindersCache();
                    };

                    // Invoke marshals the view opening onto the form's UI thread, as Windows Forms
                    // requires, and blocks this task until it finishes.
                    this.Invoke(showTodaysReminders);
                },
                UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token,
                TaskCreationOptions.None,
                TaskScheduler.Default);
        }

        /// <summary>
        /// Null or empty names are ignored, so the stored setting keeps its previous value;
        /// otherwise the value is persisted at once with Save.
        /// </summary>
        private static void SaveLastCompanyFileName(string companyFileName)
        {
            var sameAsLastOpenedCompanyFile = !String.IsNullOrEmpty(companyFileName);
            if (sameAsLastOpenedCompanyFile)
            {
                Settings.Default.LastOpenedCompanyFile = companyFileName;
                Settings.Default.Save();
            }
        }

        private void SetReportsMenuVisibleList()
        {
            // When the factory returns null, both report menu items keep their current
            // availability.
            IDictionary<ReportsMenu, bool> visibleList = MDIFactory.GetReportsMenuVisibleList(UIViewPresenter.ProductProfile);
            if (visibleList != null)
            {
                this.indexToReportsToolStripMenuItem.Available = visibleList[ReportsMenu.IndexToReports];
                this.reportBatchesToolStripMenuItem.Available = visibleList[ReportsMenu.ReportBatches];
            }
        }

        /// <summary>
        /// Stores a one-element parameter array on each menu item holding an enum value that
        /// identifies the list or view variant; four enum families are used: sales and purchase
        /// info, custom list and field names, custom lists and business insights groups.
        /// </summary>
        private void SetEntityInfoProperties()
        {
            this.commentsToolStripMenuItem.EntityInfoParameters = new object[1];
            // SetValue(value, 0) writes the single slot, the same as assigning element 0.
            this.commentsToolStripMenuItem.EntityInfoParameters.SetValue(SalesPurchaseInfoType.Comments, 0);

            this.paymentMethodsToolStripMenuItem.EntityInfoParameters = new object[1];
            this.paymentMethodsToolStripMenuItem.EntityInfoParameters
                .SetValue(SalesPurchaseInfoType.PaymentMethods, 0);

            this.shippingMethodsToolStripMenuItem.EntityInfoParameters = new object[1];
            this.shippingMethodsToolStripMenuItem.EntityInfoParameters
                .SetValue(SalesPurchaseInfoType.ShippingMethods, 0);

            this.referralSourcesToolStripMenuItem.EntityInfoParameters = new object[1];
            this.referralSourcesToolStripMenuItem.EntityInfoParameters
                .SetValue(SalesPurchaseInfoType.ReferralSources, 0);

            this.priceLevelsToolStripMenuItem.EntityInfoParameters = new object[1];
            this.priceLevelsToolStripMenuItem.EntityInfoParameters
                .SetValue(CustomListAndFieldNamesType.ListPriceLevels, 0);

            this.itemsToolStripMenuItem.EntityInfoParameters = new object[1];
            this.itemsToolStripMenuItem.EntityInfoParameters.SetValue(CustomListAndFieldNamesType.ListItems, 0);

            this.customerToolStripMenuItem.EntityInfoParameters = new object[1];
            this.customerToolStripMenuItem.EntityInfoParameters
                .SetValue(CustomListAndFieldNamesType.ListCustomer, 0);

            this.suppliersToolStripMenuItem.EntityInfoParameters = new object[1];
            this.suppliersToolStripMenuItem.EntityInfoParameters
                .SetValue(CustomListAndFieldNamesType.ListSupplier, 0);

            this.employeeToolStripMenuItem.EntityInfoParameters = new object[1];
            this.employeeToolStripMenuItem.EntityInfoParameters
                .SetValue(CustomListAndFieldNamesType.ListEmployee, 0);

            this.personalToolStripMenuItem.EntityInfoParameters = new object[1];
            this.personalToolStripMenuItem.EntityInfoParameters
                .SetValue(CustomListAndFieldNamesType.ListPrivate, 0);

            //CustomListInfo
            this.itemsToolStripMenuItem1.EntityInfoParameters = new object[1];
            // The items whose names end in 1 are separate menu entries from the similarly named
            // ones above and receive CustomListType values rather than field-name types.
            this.itemsToolStripMenuItem1.EntityInfoParameters.SetValue(CustomListType.Item, 0);

            this.customersToolStripMenuItem.EntityInfoParameters = new object[1];
            this.customersToolStripMenuItem.EntityInfoParameters.SetValue(CustomListType.Customer, 0);

            this.suppliersToolStripMenuItem1.EntityInfoParameters = new object[1];
            this.suppliersToolStripMenuItem1.EntityInfoParameters.SetValue(CustomListType.Supplier, 0);

            this.employeesToolStripMenuItem.EntityInfoParameters = new object[1];
            this.employeesToolStripMenuItem.EntityInfoParameters.SetValue(CustomListType.Employee, 0);

            this.personalToolStripMenuItem1.EntityInfoParameters = new object[1];
            this.personalToolStripMenuItem1.EntityInfoParameters.SetValue(CustomListType.Personal, 0);

            // Each analyse item maps to its own BusinessInsightsGroups value; the summary, cash
            // and sales items are also made unavailable in SetupMenuForProductRegion.
            this.analyseSupplierToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseSupplierToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Supplier, 0);
            this.analyseCustomerToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseCustomerToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Customer, 0);
            this.analyseSummaryToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseSummaryToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Account, 0);
            this.analyseProfitabilityDetailsToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseProfitabilityDetailsToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Job, 0);
            this.analyseAccountDetailToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseAccountDetailToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.DetailedAccount, 0);

            this.analyseSalesToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseSalesToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Sale, 0);
            this.analyseCashToolStripMenuItem.EntityInfoParameters = new object[1];
            this.analyseCashToolStripMenuItem.EntityInfoParameters.SetValue(BusinessInsightsGroups.Cash, 0);
        }

        private void ShowDbFileNotOpenMsg()
        {
            DialogResult result = MessageBox.Show("Please open Company file first." + Environment.NewLine +
                                                  "To Open file press 'Ok'.", "Company file",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
            // The view model is checked again after the modal message box, so the login opens only
            // if the user chose OK and no file was opened in the meantime.
            if (this._viewModel.HasOpenCompanyFile == false && result == DialogResult.OK)
            {
                this.OpenLogin(string.Empty);
            }
        }

        /// <summary>
        /// Check for open company db
        /// </summary>
        private void CheckForOpenCompanyDB()
        {
            // The message, and through it the login offer, appears only when there is no active
            // company file.
            if (UIViewPresenter.ActiveCompanyFile == null)
            {
                ShowDbFileNotOpenMsg();
            }
        }

        /// <summary>
        /// MenuStrip Lists Menu Visible Check 
        /// </summary>
        private void SetListsMenuVisibleList()
        {
            // Although this reads a visibility list, only the TaxCodes entry is used and only to
            // pick the menu text: New Zealand gets the GST code label, every other region the tax
            // code label.
            IDictionary<ListsMenu, bool> visibleList = MDIFactory.GetListsMenuVisibleList(UIViewPresenter.ProductProfile);
            if (visibleList != null)
            {
                if (visibleList[ListsMenu.TaxCodes])
                {
                    this.taxCodesDropItem.Text = UIViewPresenter.ProductProfile.ComplianceRegion == ComplianceRegion.NewZealand
                        ? VALNEVIK.Huxley.UI.Resources.Languages.Menu_Lists_GSTCode_Text
                        : VALNEVIK.Huxley.UI.Resources.Languages.Menu_Lists_TaxCode_Text;
                }
                
                // Hide Sales menu item for Payroll in Menu bar
                // We don't want to mess MDIFactory because we need to know Sale menu item is greyed out
                if (UIViewPresenter.ProductProfile.ProductCode == ProductCode.Payroll)
                {
                    // The ampersand makes n the mnemonic key for this item.
                    this.salesPurchDropItem.Text = "Sales Informatio&n";
                }
            }
        }

        /// <summary>
        /// MenuStrip Services Menu Set Self Service Portal Text
        /// </summary>
        private void SetSelfServicePortalText()
        {
            // The text comes from the Constants resources rather than from the language resources
            // used for the other menu texts.
            this.tsiServicesMyValnevikYourSelfServicePortal.Text =
                VALNEVIK.Huxley.UI.Resources.Constants.Menu_Services_MyAccount_SelfServicePortal_Text;
        }

        /// <summary>
        /// Checks if the active company file is multi-currency
        /// </summary>
        private bool IsCompanyFileMultiCurrency
        {
            // Each read opens and disposes a new context, so every access queries the company
            // preferences afresh rather than returning a cached value.
            get
            {
                using (var companyContext = this._controller.GetNewMdiParentContext())
                {
                    return companyContext.CompanyPreferences.UseMultiCurrency2;
                }
            }
        }

        /// <summary>
        /// MenuStrip CommandCentres Menu Visible Check 
        /// </summary> 
        private void SetCommandCentresMenuVisibleList()
        {
            // Only the Australia and New Zealand branches change text; other regions keep the
            // designer text, and none of the dictionary values are read.
            IDictionary<CommandCentreMenu, bool> visibleList = MDIFactory.GetCommandCentresMenuVisibleList(UIViewPresenter.ProductProfile);
            if (visibleList != null)
            {
                if (UIViewPresenter.ProductProfile.ComplianceRegion == ComplianceRegion.Australia)
                {
                    //Sales & Purchases menu item text via Command Centres menu
                    this.salesToolStripMenuItem.Text = VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Sales_AU;
                    this.purchasesToolStripMenuItem.Text =
                        VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Purchases_AU;
                }
                else if (UIViewPresenter.ProductProfile.ComplianceRegion == ComplianceRegion.NewZealand)
                {
                    //Sales & Purchases menu item text via Command Centres menu
                    this.salesToolStripMenuItem.Text = VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Sales_NZ;
                    this.purchasesToolStripMenuItem.Text =
                        VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Purchases_NZ;
                }
            }
        }

        private void ResetCommandCentresMenuShortcutKeys()
        {
            // Payroll products assign Ctrl+4 to the card file Command Centre item; other products
            // keep the designer shortcut.
            if (UIViewPresenter.ProductProfile.ProductCode == ProductCode.Payroll)
            {
                this.commandCentreCardFileToolStripMenuItem.ShortcutKeys =
                    (System.Windows.Forms.Keys.D4 | System.Windows.Forms.Keys.Control);
            }
        }

        /// <summary>
        /// Hides a fixed set of items first, then applies the profile-driven setters; none of those
        /// later calls touch the items hidden here, so they stay unavailable whatever the profile.
        /// </summary>
        private void SetupMenuForProductRegion()
        {
            #region Setup Invisibility

            this.verifyCompanyDropItem.Available = false;
            this.optimiseCompanyDropItem.Available = false;
            this.activeWorkstationsDropItem.Available = false;

            this.analyseSummaryToolStripMenuItem.Available = false;
            this.analyseCashToolStripMenuItem.Available = false;

            this.analyseSalesToolStripMenuItem.Available = false;

            // Reads a boolean app setting and falls back to false when the key is missing, so the
            // export item is hidden unless configured.
            this.sendToCeeDataDropItem.Available =
                VALNEVIK.Huxley.Utilities.Context.ConfigurationHelper.GetAppSettingStatic<bool>("EnableExportToCeeData", false);

            this.printPaymentSummariesToolStripMenuItem.Available = false;

            #endregion

            this.SetListsMenuVisibleList();

            this.SetCommandCentresMenuVisibleList();

            this.ResetCommandCentresMenuShortcutKeys();

            this.SetReportsMenuVisibleList();

            this.SetServicesMenuVisibleList();

            this.SetSelfServicePortalText();
        }

        /// <summary>
        /// MenuStrip Services Menu Visible Check 
        /// </summary> 
        private void SetServicesMenuVisibleList()
        {
            // Availability of each Services item comes straight from the profile's dictionary;
            // when the dictionary is null nothing is changed, including the texts set below.
            IDictionary<ServicesMenu, bool> visibleList = MDIFactory.GetServicesMenuVisibleList(UIViewPresenter.ProductProfile);
            if (visibleList != null)
            {
                this.tsiLiveSupportServices.Available = visibleList[ServicesMenu.LiveSupportServices];

                this.tsiServicesRetailPointOfSaleProducts.Available = visibleList[ServicesMenu.RetailPointOfSaleProducts];

                this.tsiServicesClientRelationshipManagementProducts.Available = visibleList[ServicesMenu.ClientRelationshipManagementProducts];

                this.tsiServicesAddOnSolutions.Available = visibleList[ServicesMenu.AddOnSolutions];

                this.tsiServicesVALNEVIKBiggerBusinessSolutions.Available = visibleList[ServicesMenu.VALNEVIKBiggerBusinessSolutions];

                this.tsiServicesVisitTheVALNEVIKHomePage.Available = visibleList[ServicesMenu.VALNEVIKHomePage];

                this.tsiServicesMyValnevikYourSelfServicePortal.Available = visibleList[ServicesMenu.MyValnevikYourSelfServicePortal];

                this.tsiServicesVisitTheVALNEVIKLoansPage.Available = visibleList[ServicesMenu.VALNEVIKLoansPortal];

                this.tsiServicesVisitTheVALNEVIKSecurityCentrePage.Available = visibleList[ServicesMenu.VALNEVIKServiceCentrePortal];
            
                // some setting or text that cannot set in designer
                if (UIViewPresenter.ProductProfile.ComplianceRegion == ComplianceRegion.NewZealand)
                {
                    // Only New Zealand overrides the live support text; other regions keep the
                    // designer text.
                    this.tsiLiveSupportServices.Text = VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Services_LiveSupportServices_NZ;
                }

                var region = UIViewPresenter.ProductProfile.ComplianceRegion.GetLocalisedText(UIViewPresenter.ProductProfile, "FullName");
                // The region's localised full name is formatted into the home page item's text.
                this.tsiServicesVisitTheVALNEVIKHomePage.Text = string.Format(VALNEVIK.Huxley.UI.Resources.Languages.CommandCentre_Menu_Services_VisitTheVALNEVIKHomePage, region);

                // Dereferences ActiveCompanyFile, so a company file must be open; Connected Apps
                // shows only for an online file whose profile also allows it.
                this.tsiServicesConnectedApps.Available = UIViewPresenter.ActiveCompanyFile.IsOnlineFile && visibleList[ServicesMenu.ConnectedApps];
            }
        }

        #endregion Private Methods

        #region Event handlers

        /// <summary>
        /// MenuStrip File Menu NewDropItem Click event
        /// </summary>
        private void newDropItem_Click(object sender, EventArgs e)
        {
            // No entity info is passed, so the wizard receives the default HuxleyChassis context.
            this.CreateNewCompanyFile();
        }

        /// <summary>
        /// Migrates the current legacy dataset.
        /// </summary>
        public void MigrateCompanyFile()
        {
            // A refusal to close the current file stops the migration before the wizard is shown.
            if (UIViewPresenter.ActiveCompanyFile != null)
                if (!this._controller.CloseCompanyFile(true)) return;

            var actionInfo = new EntityInfo(PAPI.Base.EditMode.Edit);

            // A null result, a result that is not migration settings, or a migration that was not
            // performed into the main database all fall back to the welcome window.
            var returnVal = UIViewPresenter.ShowUIViewDialog(UIViewType.NewCompanyFileWizard_MigrateLegacyFile,
                actionInfo);
            if (returnVal != null)
            {
                var migratorResults = returnVal as IMigrateMyoFileSettings;

                if (migratorResults != null)
                {
                    if (migratorResults.FileLocation == CompanyFileLocation.MainDatabase &&
                        migratorResults.MigrationPerformed)
                    {
                        // The migrated database info serves both as the login target and as the
                        // source of the display name.
                        var selectedCompanyFileNameForLogin = migratorResults.MigratedDatabaseInfo;
                        var companyFileNameForDisplay = CompanyFileInformation.GetCompanyFileNameForDisplay(
                            migratorResults.MigratedDatabaseInfo, true);

                        // The entry point is recorded before OpenLogin so telemetry attributes the
                        // open to migration.
                        this._telemetryTracker.TrackOpenCompanyFileEntryPoint("MigrateCompanyFile");

                        OpenLogin(selectedCompanyFileNameForLogin, companyFileNameForDisplay);
                    }
                    else
                        ShowWelcomeWindow(false, true);
                }
                else
                    ShowWelcomeWindow(false, true);
            }
            else
                ShowWelcomeWindow(false, true);
        }

        /// <summary>
        /// Creates a new company file.
        /// </summary>
        public void CreateNewCompanyFile(EntityInfo? entityInfo = null)
        {
            // Times the whole flow; each exit logs the elapsed milliseconds.
            var watch = Stopwatch.StartNew();
            _logger.Information("Company File: create new company file started.");

            // If the current file cannot be closed, the wizard is never shown.
            if (!_controller.CloseCompanyFile(true))
            {
                _logger.Information("Company File: create new company file aborted. Reason=CompanyFileCannotBeClosed, DurationMs={0}", watch.ElapsedMilliseconds);
                return;
            }

            // A caller-supplied context replaces the default HuxleyChassis context.
            var newCompanyFileWizardContext = entityInfo ?? new EntityInfo(UIViewType.HuxleyChassis);

            var returnVal = UIViewPresenter.ShowUIViewDialog(UIViewType.NewCompanyFileWizard,
                newCompanyFileWizardContext);
            // A cancelled wizard returns to the welcome window; the invalid-result exit below does
            // not.
            if (returnVal == null)
            {
                _logger.Information("Company File: create new company file wizard cancelled. DurationMs={0}", watch.ElapsedMilliseconds);
                //retrieve the local library, or the server could have been unloaded
                this.ShowWelcomeWindow(false, true);
                return;
            }

            var wizardCloseEventArgs = returnVal as WizardCloseEventArgs;
            if (wizardCloseEventArgs == null)
            {
                _logger.Information("Company File: create new company file wizard returned invalid wizard result. DurationMs={0}", watch.ElapsedMilliseconds);
                return;
            }

            var legacyDatabaseFileName = string.Empty;
            var cloudFileOnlineId = string.Empty;

            // For any other return value nothing is opened, and both identifiers stay empty
            // strings for the checks and log below.
            if (wizardCloseEventArgs.ReturnValue is INewCompanyFileSettings)
            {
                var newCompanyFileResults = wizardCloseEventArgs.ReturnValue as INewCompanyFileSettings;
                // Waits before OpenLogin so a server library can list the newly created file
                // before the login tries to open it.
                WaitForLibraryStabilisationIfRequired(newCompanyFileResults.CreatedFilePath);
                this._telemetryTracker.TrackOpenCompanyFileEntryPoint("CreateCompanyFile");
                this.OpenLogin(newCompanyFileResults.CreatedFilePath, newCompanyFileResults.DatabaseFileName, true);
                legacyDatabaseFileName = newCompanyFileResults.DatabaseFileName;
                // Logs "None" when no online id was assigned, an empty Guid, instead of the
                // all-zero Guid text.
                cloudFileOnlineId = newCompanyFileResults.OnlineCompanyFileId != Guid.Empty ? newCompanyFileResults.OnlineCompanyFileId.ToString() : "None";
            }

            // Success is judged from the view model after OpenLogin, not from the wizard result.
            if (!this._viewModel.HasOpenCompanyFile)
            {
                _logger.Information("Company File: create new company file completed without opening new company file, DurationMs={0}, CompanyFileId={1}", watch.ElapsedMilliseconds, cloudFileOnlineId);
                return;
            }

            // The database file name is remembered only after the new file opened; empty names are
            // also ignored inside SaveLastCompanyFileName.
            if (legacyDatabaseFileName != string.Empty)
            {
                SaveLastCompanyFileName(legacyDatabaseFileName);
            }

            //If Schedules is selected then open Payroll Calendar window
            if (wizardCloseEventArgs.Parameters.Length != 0 && wizardCloseEventArgs.Parameters[0] is NewCompanyFileReturnStatus && (NewCompanyFileReturnStatus)wizardCloseEventArgs.Parameters[0] == NewCompanyFileReturnStatus.CreateSuccessWithSchedules)
                UIViewPresenter.ShowUIView(UIViewType.PayrollCalendar, EntityInfo.Empty);
            // The Payroll Calendar opens only when the first wizard parameter is
            // CreateSuccessWithSchedules; the length and type checks keep an empty array or
            // another parameter type from failing the cast.
            _logger.Information("Company File: create new company file completed and opened new company file, DurationMs={0}, CompanyFileId={1}", watch.ElapsedMilliseconds, cloudFileOnlineId);
        }

        /// <summary>
        /// This method provides a gap between creating a new data file in the library, or migrating a file to the library,
        /// and trying to open it.
        /// This wait is only required for company files that are assumed to be Server Library files.
        /// </summary>
        private void WaitForLibraryStabilisationIfRequired(string companyFileUri)
        {
            // Returns at once unless the file is assumed to be a server library file and both the
            // locator and library servers are running.
            if (!_controller.IsCompanyFileAssumedToBeAServerLibraryFile(companyFileUri) || !CSMDIParentController.AreLocatorAndLibraryServersRunning)            
            {
                return;
            }

            var cacheLookupCompanyFileReference = companyFileUri;
            // The cache matches files by network path, so a local-access URI is converted before
            // the lookup.
            if (CompanyFileConstants.IsLocalAccessModeFile(companyFileUri))
            {
                //Not that if the name contained a * it will be replaced with a space in this method
                //The Library Cache Manager uses the network path to match the file
                cacheLookupCompanyFileReference =
                    _controller.ConvertLocalAccessModePathToLocalNetworkModePath(companyFileUri, "*");
            }
            // Waits on the converted reference rather than the original URI, so local-access files
            // are matched by their network path.
            _controller.WaitTillLibraryCacheIsUpdatedWithCompanyFile(cacheLookupCompanyFileReference, 500, 3);
        }

        #endregion
    }
}
