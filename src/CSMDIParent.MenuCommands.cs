using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Payroll;
using VALNEVIK.Huxley.UI.Controllers.Timesheet;

namespace VALNEVIK.Huxley.Application
{
	#pragma warning disable 1591
    public partial class CSMDIParent : global::System.Windows.Forms.Form, VALNEVIK.Huxley.UI.API.Base.IParentForm
    {
		#region Event Handlers

        private void openDropItem_Click(object sender, System.EventArgs e)
        {
            // Telemetry is recorded before opening, so it is counted even when the open fails.
            _telemetryTracker.TrackOpenCompanyFileEntryPoint("File");
            this.PromptAndOpenCompanyFile(VALNEVIK.Huxley.UI.Model.Facades.Library.SelectedLibrary.MyFile);
        }

        /// <summary>
        /// Method to Prompt the user to open a company file (if available) else shows welcome screen.
        /// Note:: Update the method if more processing to be done.
        /// </summary>
        /// <param name="selectedLibrary">Library Location </param>
        private void PromptAndOpenCompanyFile(
            VALNEVIK.Huxley.UI.Model.Facades.Library.SelectedLibrary selectedLibrary, string upgradingCompanyFileUri = null)
        {
            try
            {
                this.OpenCompanyFileWithVersionCheck(string.Empty, null, false, selectedLibrary, upgradingCompanyFileUri);
            }
            catch (VALNEVIK.Huxley.API.HuxleyApplicationException ex)
            {
                if ((int)ex.ExceptionCode == (int)VALNEVIK.Huxley.UI.Resources.Enums.ComponentErrorCode.FileCorrupted)
                {
	                // Inform user that file if corrupted.
                    VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert.Show(VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Error, VALNEVIK.Huxley.UI.Resources.Languages.FileCorruptedMessage, VALNEVIK.Huxley.UI.Resources.Languages.Generic_UnableToPerformThisAction);
                }
                else if((int)ex.ExceptionCode == (int) VALNEVIK.Huxley.UI.Resources.Enums.ComponentErrorCode.FileLocked)
                {
                    var dialogResult = VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert.Show(VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Error, VALNEVIK.Huxley.UI.Resources.Languages.FileLockedMessage, VALNEVIK.Huxley.UI.Resources.Languages.Generic_UnableToPerformThisAction, VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertButtons.RetryCancel);

                    if (dialogResult == System.Windows.Forms.DialogResult.Retry)
                    {
                        // A retry starts the whole attempt again, one stack frame deeper each
                        // time. Only the library is passed on, so upgradingCompanyFileUri is null
                        // from then on. The return skips the welcome-window check here because the
                        // nested call makes its own.
                        PromptAndOpenCompanyFile(selectedLibrary);
                        return;
                    }
                }
                else
                {
                    // Any other error code is rethrown with its stack intact, and the
                    // welcome-window check is skipped.
                    throw;
                }
            }
            
            // This is reached after a corrupted-file message, after Cancel on the locked-file
            // prompt, or after a normal open.
            if (!_viewModel.HasOpenCompanyFile)
            {//do not show welcome window if we have open company file. This might happen when we load a template file.
                this.ShowWelcomeWindow(false, true);
            }
        }
        private void CloseAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
           // MdiChildren returns an array, so closing children during the loop does not disturb
           // it. A child can still cancel its own close.
           foreach (Form child in this.MdiChildren)
            {
                child.Close();
            }
        }

        private void exitDropItem_Click(object sender, System.EventArgs e)
        {
            this.ExitApplication();
        }

        private void ExitApplication()
        {
            this.Close();
        }

		protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
		{
			// Cloud sign-out and the logout event happen before base.OnFormClosed, so FormClosed
			// subscribers run after sign-out. The context is disposed before that call.
			using (var ctx = _controller.GetNewMdiParentContext())
			{
                if (ctx.CloudContext != null)
				{
					ctx.CloudContext.CloudSignOut();
					// The event is published only when there was a cloud context to sign out of.
					// The string names the source as "CSMDIParent.OnFormClosed".
					VALNEVIK.Huxley.UI.Model.Facades.Common.UIContext.EventPublisher.Publish(new UI.Framework.Utilities.EventPublisher.LogOutEvent(false, $"{nameof(CSMDIParent)}.{nameof(OnFormClosed)}"));
				}
            }

			base.OnFormClosed(e);
		}

		/// <summary>
		/// Stops AutoUpdates and checks for pending update, if found then create updating progressbox and apply
		/// updates.
		/// </summary>
		private bool CheckPendingUpdates()
		{
			try
			{
				//Stops AutoUpdate and Update Application if there is update is already downloaded
				if (_autoUpdatesService == null)
				{
                    return false;
				}

				// Stops the update check before IsCurrentlyApplyingUpdate is read, so no new
				// update can begin after the check.
				_autoUpdatesService.EndCheckForUpdates(); //stop checking for updates
				Thread.MemoryBarrier(); //to ensure that wait wont return before its marked as IsCurrentlyApplyingUpdate = true   

				if (!_autoUpdatesService.IsCurrentlyApplyingUpdate)
				{
                    return false;
				}

				//if update application is still going on
				this.Hide();

                // Hides the main window first so only the progress box is visible while updates
                // install.
                if (!InitiateProgressBoxUpdateApplication(
                        "Installing updates, we'll be done soon.",
						"AccountRight will close when finished. Please don't turn off your computer.",
                        false))
                {
                    Logger?.Information($"Update is being applied, cancel the form closing event");
                    // This is the only path that returns true. The log records that form closing
                    // is to be cancelled.
                    return true;
                }

				Logger?.Information($"All available auto updates are applied");
			}
			catch (Exception ex)
			{
				//Log exception and close form
				Logger?.ErrorException(ex);
			}

            // Both a finished update and a logged exception end here with false.
            return false;
		}

        private void generalPayrollInfoMenuItem_Click(object sender, System.EventArgs e)
        {
            // CheckForOpenCompanyDB can leave ActiveCompanyFile null, so it is tested again before
            // use.
            this.CheckForOpenCompanyDB();
            if (UIViewPresenter.ActiveCompanyFile != null)
            {
                using (_controller.GetNewMdiParentContext())
                {
                    // This call passes false, while the menu launcher calls the parameterless
                    // overload.
                    if (PayrollLaunchUtility.IsPayrollSetupComplete(false))
                    {
                        VALNEVIK.Huxley.UI.API.Base.EntityInfo entityInfo = new VALNEVIK.Huxley.UI.API.Base.EntityInfo(VALNEVIK.Huxley.UI.API.Base.EditMode.View);
                        this.UIViewPresenter.ShowUIView(VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollInfo, entityInfo);
                    }
                }
            }
        }

        private void valneVikPremierHelpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
	                 // Basically send an F1 keystroke to get the activewindow to launch help. 
                     // This way the logic of determining context Sensitive help is not duplicated.
                System.Windows.Forms.SendKeys.Send("{F1}");
            }
            catch (Exception exception)
            {
                // Help failures are logged and not shown to the user.
                _logger.Error("Failed to launch Help for this Window.", exception);
            }
        }

        private void screenLaunchMenuItem_Click(object sender, System.EventArgs e)
        {
            // The purpose of this event handler is to act as a basic form launcher and to do so without having to 
            // explicitly couple each 'form launch' specific menu item to a unique physical event handler. This can not 
            // be done because menu items defined in designers are essentially readonly and unique ids can not be supplied to these items
            // in the constructor as the component instance may be manufactured by the infrastructure.

            // So the strategy here is;
            //  - Map each menu item that will be used (within this event handler) to a custom menu item type
            //			- This type exposes properties that are essential for communcating intentions and instructions.
            //  - The containing form (Eg. CSMDIParent in this case) can set properties of these menu items during designer initilisation
            //			- This allows me to set properties that I can't do via the sim file (Eg. enum property values, workflow properties etc)
            //  - This event handler can then query these properties to determine how to proceed
            //		- Launch as modal or mdi window
            //		- Launch standard form
            //		- launch via workflow

			#region Guard Clauses
            if (!(sender is VALNEVIK.Huxley.UI.Forms.Controls.ScreenLaunchMenuItem))
            {
                throw new System.InvalidOperationException("This event handler should only be wired to a 'ScreenLaunchMenuItem' menu item type. Please convert the menu item to this type before continuing");
            }

            // The type test above makes this cast succeed.
            VALNEVIK.Huxley.UI.Forms.Controls.ScreenLaunchMenuItem itemToLaunch = (VALNEVIK.Huxley.UI.Forms.Controls.ScreenLaunchMenuItem)sender;
            
            // Check whether or not the parent MDI form has an open CompanyFile
            if (itemToLaunch.RequireOpenCompanyFile)
            {
                // CheckFor opencompany dB 
                this.CheckForOpenCompanyDB();
                // If it does not we will have to bail
                if (UIViewPresenter.ActiveCompanyFile == null)
                {
                    return;
                }
            }
            
            // Check if RequireUserLogOff property is set in menuitem.
            if (itemToLaunch.RequireUserLogOff)
            {
                // If CloseCompanyFile(true) returns false, the file stays open and nothing is
                // launched.
                if (!_controller.CloseCompanyFile(true))
                {
                    return;
                }
            }
			#endregion 

            // ForceHidden is checked after the guards, so a hidden item that also requires log-off
            // has already closed the company file before it returns here.
            if (itemToLaunch.ForceHidden)
            {
                return;
            }

            // These two views ignore the menu item's EntityInfo and get a fresh EntityInfo(null,
            // 0, null).
            if (itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.CardRelationships || itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.Inventory)
            {
                var entityInfo = new VALNEVIK.Huxley.UI.API.Base.EntityInfo(null, 0, null);
                this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, entityInfo);
                return;
            }

            // This shortcut needs Ctrl alone: ModifierKeys must equal Keys.Control exactly, so
            // Ctrl+Shift does not match. Without it, or without exactly two parameters, the click
            // falls through to the switch below.
            if ((itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.FindAndOpenTransactionWindow) && (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control))
            {
                if (itemToLaunch.EntityInfo.Parameters != null && itemToLaunch.EntityInfo.Parameters.Length == 2)
                {
                    var selectedModule = (VALNEVIK.Huxley.UI.Forms.CommandCentre.CommandCentre.Module)this.UIViewPresenter.SelectedCommandCentreModule;

                    // This writes into the menu item's own EntityInfo, so the value stays there
                    // for later clicks. The indexer throws KeyNotFoundException if the selected
                    // Command Centre module has no entry in the dictionary.
                    itemToLaunch.EntityInfo.Parameters[1] = _findTransactionMappingsDictionary[selectedModule];
                    this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);
                    return;
                }
            }

            switch (itemToLaunch.FormTypeId)
            {
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollUpdatePay:
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollLodgeReport:
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollVALNEVIKBankFileExport:
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollManageEmployees:
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollDuplicateTimesheet:
                    // Only these payroll views are gated on setup being complete. The setup review
                    // and wizard below open without the check.
                    if (PayrollLaunchUtility.IsPayrollSetupComplete())
                    {
                         this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);
                    }
                    break;
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollSetupReview:
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollSetupWizard:
                         this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);
                    break;
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.ProcessPayroll:
                    PayrollLaunchUtility.LaunchProcessPayroll();
                    break;
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.Timesheets:
                    if (TimesheetLoadUtility.IsTimesheetSetupComplete())
                    {
                         // Timesheets always opens with EntityInfo.Empty, whatever the menu item
                         // carries.
                         this.UIViewPresenter.ShowUIView(VALNEVIK.Huxley.UI.API.Base.UIViewType.Timesheets, VALNEVIK.Huxley.UI.API.Base.EntityInfo.Empty);
                    }
                    break;
                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PayrollLoadTaxTable:
                    using (var messageBox = new VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert())
                    {
                        PayrollLaunchUtility.LaunchLoadTaxTable(messageBox);
                    }
                    break;
                case UI.API.Base.UIViewType.ChangeProductLevel:
                    var upgradePlanResult = this.UIViewPresenter.ShowUIViewDialog(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);

                    if (upgradePlanResult != null)
                    {
                        // The TryParse result is not checked. A failed parse leaves response at
                        // the enum's zero value.
                        System.Enum.TryParse(upgradePlanResult.ToString(), true, out VALNEVIK.Huxley.UI.Forms.ActivationAndConfirmation.ChangeProductLevelResponse response);

                        if (response == UI.Forms.ActivationAndConfirmation.ChangeProductLevelResponse.UpgradeComplete)
                        {
                            VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert.Show(VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Info,
                                "Thanks for upgrading! " + $"{Environment.NewLine}{Environment.NewLine}" +
                                                           "To complete the upgrade process, this file must now close." + $"{Environment.NewLine}" +
                                                           "The new features will be available when you reopen the company file.");

                            // Called after the message about the file needing to close.
                            ShowWelcomeWindow(false, false);
                        }
                    }
                    break;
                case UI.API.Base.UIViewType.DeliverTaxAccountedIncomePaymentSummaries:
                    UIViewPresenter.ShowUIView(UI.API.Base.UIViewType.DeliverTaxAccountedIncomePaymentSummaries, UI.API.Base.EntityInfo.Empty);
                    break;

                case UI.API.Base.UIViewType.ManageBankFeeds:
                    var windowToOpen = _controller.BankFeedsWindowToLaunch();
                    UIViewPresenter.ShowUIView(windowToOpen, UI.API.Base.EntityInfo.Empty);
                    break;
                case UI.API.Base.UIViewType.InTray:
                    if (_controller.CanLoadInTray())
                    {
                        // Inside the In Tray case, the submenu entry is chosen by the designer
                        // field names. nameof keeps this in step if a field is renamed. An unknown
                        // name returns without showing anything.
                        var menuItem = (System.Windows.Forms.ToolStripItem)sender;
                        switch (menuItem.Name)
                        {
                            case nameof(InTrayPurchaseToolStripMenuItem):
                                {
                                    var entityInfo = new VALNEVIK.Huxley.UI.API.Base.EntityInfo(default(VALNEVIK.Huxley.UI.API.Base.EditMode));

                                    this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, entityInfo);
                                }
                                break;
                            case nameof(InTraySpendMoneyToolStripMenuItem):
                                this.UIViewPresenter.ShowUIView(UIViewType.InTray, new VALNEVIK.Huxley.UI.API.Base.EntityInfo(null, null, new object[] { VALNEVIK.Huxley.API.Enums.InTrayDocumentType.SpendMoney }));
                                break;
                            default:
                                return;
                        }
                    }
                    else
                    {
                        // When the In Tray cannot load, a warning view opens instead of the
                        // requested one.
                        this.UIViewPresenter.ShowUIView(UIViewType.InTrayEnabledWarning, default(VALNEVIK.Huxley.UI.API.Base.EntityInfo));
                    }

                    break;

                case UI.API.Base.UIViewType.RollBackFinancialYear:
                    HandleRollBackFinancialYearSelection(itemToLaunch);
                    break;

                case UI.API.Base.UIViewType.ManageSuperannuationFunds:
                    // Always opens in Add mode.
                    UIViewPresenter.ShowUIView(UI.API.Base.UIViewType.ManageSuperannuationFunds, new VALNEVIK.Huxley.UI.API.Base.EntityInfo(UI.API.Base.EditMode.Add));
                    break;
                case UIViewType.ValnevikTaxTableOnlineAccess:
                    // Telemetry is sent before the view opens.
                    _telemetryTracker.TrackLendingHubFeatures(UI.Framework.Utilities.Telemetry.TrackableMetrics.TrackableMetricValue.LendingHubAction.TaxTableOnlineAccessLaunchedWithoutPayroll);
                    UIViewPresenter.ShowUIView(UIViewType.ValnevikTaxTableOnlineAccess, new VALNEVIK.Huxley.UI.API.Base.EntityInfo());
                    break;

                case VALNEVIK.Huxley.UI.API.Base.UIViewType.PrintSalesAndBankingReceipts:
                    HandlePrintReceiptSelection(itemToLaunch);
                    break;
                default:

                    if (itemToLaunch.LoadAsModal)
                    {
                        this.UIViewPresenter.ShowUIViewDialog(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);
                        // Shows the welcome window after the dialog closes, because the company
                        // file was closed by the log-off guard above.
                        if (itemToLaunch.RequireUserLogOff)
                        {
                            this.ShowWelcomeWindow(false, true);
                        }
                    }
                    else
                    {
                        #region Reports

                        // BUSINESS RULE:: This is the only way to have multiple instances of report launch windows (the 
                        // other way of calling Launchform below limits to only one instance per particular form type).

                        // BUSINESS RULE::  We populate the report filters using what was last used
                        // this is a userpreference (selected via the menu) and we store it in the session store

                        // The modal and mdi windows/ dialogs need to launch
                        // the report selection window 
                        if ((itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.ReportWindowList) && (UIViewPresenter.ActiveCompanyFile != null))
                        {
                            // get the last used group from the session store
                            int lastUsedGroup = UIViewPresenter.ActiveCompanyFile.SessionStore.GetInt(VALNEVIK.Huxley.UI.Framework.Constants.StoreKeys.LastUsedReportGroup, -1);

                            if (System.Enum.IsDefined(typeof(VALNEVIK.Huxley.API.Enums.ReportGroups), lastUsedGroup))
                            {
                                VALNEVIK.Huxley.API.Enums.ReportGroups selectedGroup = (VALNEVIK.Huxley.API.Enums.ReportGroups)lastUsedGroup;
                                var reportFactory = _reportFactoryWrapper.GetReportsFactory();
                                if (reportFactory != null)
                                {
                                    reportFactory.ShowReportSelctionWindow(selectedGroup, isSignedIn: false, hWndParent: this.Handle.ToInt32());
                                }

                                // Returns even when the factory is null, so a defined group never
                                // falls back to the standard view.
                                return;
                            }
                        }

						// BUSINESS RULE:: the start centre 'Accounting' window is a normal window (not MDI).
						// This must be launched via the form template factory because it resolves an alternate location for the form.
						if (itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.AccountingFilesList)
						{
							var formsFactory = _reportFactoryWrapper.GetFormsFactory();
							if (formsFactory != null)
							{
								formsFactory.ShowFormSelectionWindow(isSignedIn: false, hWndParent: this.Handle.ToInt32());
							}
							// As with reports, a null factory leaves nothing shown rather than
							// falling back.
							return;
						}
                        
                        #endregion End Reports
                        
                        #region Put Away For Sale
                        
                        // The use case for each transitition needs to be specified since the transition types for Bills and Purchase orders were decopuled.
                        if (itemToLaunch.FormTypeId == VALNEVIK.Huxley.UI.API.Base.UIViewType.PurchaseOrders)
                        {
                            // Purchase orders launched without a modal flag always open in Add
                            // mode as a purchase-order transaction, whatever the menu item's
                            // EntityInfo holds.
                            this.UIViewPresenter.ShowUIView(
                                VALNEVIK.Huxley.UI.API.Base.UIViewType.PurchaseOrders,
							    new UI.API.Base.EntityInfo(
									typeof(VALNEVIK.Huxley.UI.Model.Facades.Events.UIPurchaseOrderReceiveItemEvent),
                                    null,
                                    VALNEVIK.Huxley.UI.API.Base.EditMode.Add,
                                    new object[] { VALNEVIK.Huxley.UI.API.Enums.EnterPurchasesFormType.PurchaseOrderTransaction }));

                            return;
                        }

                        #endregion
                        
                        #region Standard Forms
                        
                        // All other non-modal items open with the menu item's own EntityInfo.
                        this.UIViewPresenter.ShowUIView(itemToLaunch.FormTypeId, itemToLaunch.EntityInfo);
                        
                        #endregion

                    }
                    break;
            }
        }
        private void HandlePrintReceiptSelection(VALNEVIK.Huxley.UI.Forms.Controls.ScreenLaunchMenuItem menuItem)
        {
            // The receipt type depends on the parent menu's display text. Contains is
            // case-sensitive, and any parent text without "Banking" counts as sales.
            var salesReceiptType = menuItem.OwnerItem.Text.Contains("Banking") ? "ClickPrintBankingReceipts" : "ClickPrintSalesReceipts";

            var metricsCollection = new UI.Framework.Utilities.Telemetry.TrackableMetrics.TrackableMetricsCollection();
            metricsCollection.Include("ClickedReceiptType", salesReceiptType);
            var trackableData = metricsCollection.Build("ClickedReceiptType", salesReceiptType);

			// Telemetry is sent before the view opens.
			this._telemetryTracker.Send(trackableData);

            this.UIViewPresenter.ShowUIView(menuItem.FormTypeId, menuItem.EntityInfo);
        }

        private void HandleRollBackFinancialYearSelection(VALNEVIK.Huxley.UI.Forms.Controls.ScreenLaunchMenuItem menuItem)
        {
            // A company already rolled back gets an error message instead of the rollback dialog.
            if (_controller.HasCompanyBeenRolledBack)
            {
                VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert.Show(VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Error, UI.Resources.Languages.Rollback_AlreadyRolledBack_Msg, UI.Resources.Languages.Rollback_AlreadyRolledBack_Title);
                return;
            }

            this.UIViewPresenter.ShowUIViewDialog(menuItem.FormTypeId, menuItem.EntityInfo);
        }

        private void printDropItem_Click(object sender, System.EventArgs e)
        {
            // Only children that implement IViewForm take part, and only when they show a print
            // button.
            if (this.ActiveMdiChild is VALNEVIK.Huxley.UI.API.Base.IViewForm)
            {
                VALNEVIK.Huxley.UI.API.Base.IViewForm mdiChildAsViewForm = (VALNEVIK.Huxley.UI.API.Base.IViewForm)this.ActiveMdiChild;

                if (mdiChildAsViewForm.ShowPrintButton)
                {
                    mdiChildAsViewForm.ClickPrintButton();
                }
            }
        }

        private void tsLearningCentre_Click(object sender, System.EventArgs e)
        {
            try
            {
                VALNEVIK.Huxley.UI.Utilities.HelpUtility.LaunchDefaultHelp(this);
            }
            catch (Exception exception)
            {
                _logger.Error("Failed to launch Help Centre.", exception);
            }

        }

        private void prepareBankDeposittoolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.CheckForOpenCompanyDB();

            if (UIViewPresenter.ActiveCompanyFile != null)
            {
                VALNEVIK.Huxley.UI.API.Base.EntityInfo entityInfo = new VALNEVIK.Huxley.UI.API.Base.EntityInfo(typeof(VALNEVIK.Huxley.UI.Model.Facades.CashTransactions.UIJournalTransaction), null, VALNEVIK.Huxley.UI.API.Base.EditMode.Add, null);

                this.UIViewPresenter.ShowUIView(VALNEVIK.Huxley.UI.API.Base.UIViewType.BankDeposits, entityInfo);
            }
        }

        private void helpMenuStrip_DropDownOpening(object sender, System.EventArgs e)
        {
            string menuText = VALNEVIK.Huxley.UI.Resources.Languages.HoverHelp_MenuItemHide;
            if (!VALNEVIK.Huxley.UI.API.Utilities.HoverHelpManager.ShowHoverHelp)
            {
                menuText = VALNEVIK.Huxley.UI.Resources.Languages.HoverHelp_MenuItemShow;
            }
			// The caption offers the opposite of the current hover-help state.
			this.tsShowHideFieldHelp.Text = menuText;

            // Enabled state is refreshed every time the Help menu opens, so it follows the current
            // controller state.
            this.changeProductToolStripMenuItem.Enabled = _controller.IsChangeProductLevelAllowed();
		}

        private void tsShowHideFieldHelp_Click(object sender, EventArgs e)
        {
            // Flips the static setting first, then stores the new value as the user preference.
            VALNEVIK.Huxley.UI.API.Utilities.HoverHelpManager.ShowHoverHelp = !VALNEVIK.Huxley.UI.API.Utilities.HoverHelpManager.ShowHoverHelp;

            _controller.SetShowFieldHelpUserPreference(VALNEVIK.Huxley.UI.API.Utilities.HoverHelpManager.ShowHoverHelp);
        }

        private void tsNetworkStatus_Click(object sender, EventArgs e)
        {
            // ensure the user is logged into their cloud account
            if (!_controller.LogIntoCloud(null))
            {
                VALNEVIK.Huxley.UI.Utilities.MessageBoxAlert.Show(VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Error, "You must be logged in to diagnose network status.");
                return;
            }

            try
            {
                UIViewPresenter.StartWorkingScreen();

                var logPath = this.Application.GetDiagnosticsLogPath();

                var headMeter = new UI.Framework.Utilities.CloudDiagnosticsMeter(this.Application);
                // Each download probe is a block size and a repeat count: 2048 bytes x 50 =
                // 102,400 bytes, 51,200 x 10 = 512,000, and 1,024,000 x 1. Small, medium and large
                // transfers are timed separately.
                var head = new List<UI.Framework.Utilities.SpeedTestResult>
                    { headMeter.MeasureDownloadSpeed(2048,50), headMeter.MeasureDownloadSpeed(51200,10), headMeter.MeasureDownloadSpeed(1024000,1) };
                // The upload probes use the same three size and count pairs as the download list.
                var withData = new List<UI.Framework.Utilities.SpeedTestResult>
                    { headMeter.MeasureUploadSpeed(2048,50), headMeter.MeasureUploadSpeed(51200,10), headMeter.MeasureUploadSpeed(1024000,1) };
                
                // Union will pair up like elements that have the same Key/Value set. If it doesn't find a pair, it inserts the unpaired value only.
                var results= head.Union(withData);

                UI.Framework.Utilities.CloudDiagnosticsLogger.LogSpeedTestResults(logPath, results);

                string endUrl = AR.Common.Configuration.CloudClientConfigurationSection.Configuration.CollaborationServicesUrl;
                var measureTrace = headMeter.MeasureTraceRoute(endUrl);
                UI.Framework.Utilities.CloudDiagnosticsLogger.LogTraceRouteResult(logPath, measureTrace);
            }
            finally
            {
                // This runs even if a measurement throws. The working screen is always ended and
                // the "finished" message still shows before the exception propagates.
                UIViewPresenter.EndWorkingScreen();
                UI.Utilities.MessageBoxAlert.Show(
                    VALNEVIK.Huxley.UI.Utilities.MessageBoxAlertType.Info,
                    "Network status diagnostics finished.");
            }
        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends the keystroke to the focused control so its own cut, copy, paste and undo
            // handling applies.
            SendKeys.Send("^X");
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^C");
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^V");
        }

        private void undoDropItem_Click(object sender, EventArgs e)
        {
            SendKeys.Send("^Z");
        }

        /// <summary>
        /// If any access to this menu item was given we should clear the text of
        /// the currently active control
        /// Eg. only if the control we are inside is editable do we allow them to clear
        /// </summary>
        private void clearDropItem_Click(object sender, EventArgs e)
        {
            var control = FindActiveControl(this.ActiveControl);
            if (control != null)
            {
                VALNEVIK.Huxley.UI.Controls.HuxleyMenuManager.ClearControl(control);
            }
        }

        private void selectDropItem_Click(object sender, EventArgs e)
        {
            var control = FindActiveControl(this.ActiveControl);
            if (control != null)
            {
                control.Select();
            }
        }

        private void selectFrmListDropItem_Click(object sender, EventArgs e)
        {
            var control = FindActiveControl(this.ActiveControl);
            if (control == null)
            {
                return;
            }

            // The focused control is the inner editor of a lookup hosted in a grid. The
            // grandparent grid's focused view supplies the active in-place editor whose popup is
            // opened.
            if (control.Parent is DevExpress.XtraEditors.GridLookUpEdit)
            {
                // dynamically downcast
                var parent = control.Parent;
                var grandparent = parent.Parent as VALNEVIK.Huxley.UI.Controls.External.ExtGridControl;

                if (grandparent == null)
                {
                    return;    // should never happen
                }
                    
                var currentView = grandparent.FocusedView as VALNEVIK.Huxley.UI.Controls.External.ExtGridView;

                if (currentView == null)
                {
                    return;    // should never happen
                }

                ((DevExpress.XtraEditors.GridLookUpEdit)currentView.ActiveEditor).ShowPopup();
            }
            else
            {
                // Either the focused control itself or its parent may be the popup editor. Neither
                // matching does nothing.
                var dropToolbarItem = control as VALNEVIK.Huxley.UI.Controls.External.ExtPopupContainerEdit ??
                                      control.Parent as VALNEVIK.Huxley.UI.Controls.External.ExtPopupContainerEdit;
                dropToolbarItem?.ShowPopup();
            }
        }

        /// <summary>
        /// Descends through nested ContainerControls (forms, user controls) to the innermost
        /// focused control. Returns null if any level has no ActiveControl.
        /// </summary>
        private static System.Windows.Forms.Control FindActiveControl(System.Windows.Forms.Control ctrl)
        {
            if (ctrl != null && ctrl is System.Windows.Forms.ContainerControl)
            {
                return FindActiveControl(((System.Windows.Forms.ContainerControl)ctrl).ActiveControl);
            }
            return ctrl;
        }

		#endregion
    }
}
