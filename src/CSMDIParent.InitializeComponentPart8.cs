namespace VALNEVIK.Huxley.Application
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Huxley.UI.API.Base;
	using Huxley.UI.API.Enums;
	using Huxley.UI.Controls.Standard;
	using Huxley.UI.Framework.Skin;
	using Huxley.UI.Model;

	using VALNEVIK.Huxley.UI.Controllers.Helpers;

	using Timer = System.Windows.Forms.Timer;

	public partial class CSMDIParent : System.Windows.Forms.Form, IParentForm
	{

		/// <summary>
		/// Ends initialization and resumes layout for the menu and status items, so it must run
		/// after their properties are set.
		/// </summary>
		private void InitializeComponentPart8()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSMDIParent));

			this.fileDlgValnevikDatabase.Filter = "VALNEVIK File (*.myp, *.myo, *.myox)|*.myp;*.myo;*.myox|All Files (*.*)|*.*";

			this.skinSwitcher.Active = false;
			this.skinSwitcher.ContainerControl = this;
			// 
			// tsiServicesConnectedApps
			// 
			this.tsiServicesConnectedApps.Name = "tsiServicesConnectedApps";
			this.tsiServicesConnectedApps.Size = new System.Drawing.Size(597, 44);
			this.tsiServicesConnectedApps.Text = "Connected Apps";
			this.tsiServicesConnectedApps.Click += new System.EventHandler(this.tsiServicesConnectedApps_Click);
			
			//
			// CSMDIParent - Built In Statusbar
			//
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(300, 18);
			this.toolStripStatusLabel1.Text = "Press F1 to get Help.";
			this.staToolStripSeparator1.Name = "staToolStripSeparator1";
			this.staToolStripSeparator1.Size = new System.Drawing.Size(6, 23);
			this.toolStripStatusLabel3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._viewModelBindingSource, "StatusBarSignedInText", true));
			this.toolStripStatusLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 18);
			this.toolStripStatusLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.toolStripStatusLabel2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._viewModelBindingSource, "StatusBarText", true));
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 18);
			this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.statusCompanyFileDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.statusCompanyFileDropDownButton.AutoSize = false;
			this.statusCompanyFileDropDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.statusCompanyFileDropDownButton.CompanyFileType = CompanyFileType.OfflineDataFile;
			this.statusCompanyFileDropDownButton.DataBindings.Add(new System.Windows.Forms.Binding("CompanyFileType", this._viewModelBindingSource, "CompanyFileType", true));
			this.statusCompanyFileDropDownButton.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._viewModelBindingSource, "CompanyFileTypeDescription", true));
			this.statusCompanyFileDropDownButton.DropDown = this.statusContextMenuStrip;
			this.statusCompanyFileDropDownButton.ForeColor = System.Drawing.Color.White;
			this.statusCompanyFileDropDownButton.IconType = Huxley.UI.Framework.Skin.IconType.Skin;
			this.statusCompanyFileDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("statusCompanyFileDropDownButton.Image")));
			this.statusCompanyFileDropDownButton.ImageNormal = ((System.Drawing.Image)(resources.GetObject("statusCompanyFileDropDownButton.ImageNormal")));
			this.statusCompanyFileDropDownButton.ImagePressed = ((System.Drawing.Image)(resources.GetObject("statusCompanyFileDropDownButton.ImagePressed")));
			this.statusCompanyFileDropDownButton.ImageRollover = ((System.Drawing.Image)(resources.GetObject("statusCompanyFileDropDownButton.ImageRollover")));
			this.statusCompanyFileDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.statusCompanyFileDropDownButton.Margin = new System.Windows.Forms.Padding(0);
			this.statusCompanyFileDropDownButton.Name = "statusCompanyFileDropDownButton";
			this.statusCompanyFileDropDownButton.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.statusCompanyFileDropDownButton.ShowDropDownArrow = false;
			this.statusCompanyFileDropDownButton.Size = new System.Drawing.Size(204, 23);
			this.statusCompanyFileDropDownButton.Text = "Offline";
			this.statusCompanyFileDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.statusCompanyFileDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.statusCompanyFileDropDownButton.TextOffset = 12;
			this.statusCompanyFileDropDownButton.ToolTipText = " ";
			// 
			// statusContextMenuStrip
			// 
			this.statusContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				  this.statusUsersStripItem,
																				  this.statusGoOnlineStripItem,
																				  this.statusLearnAboutARStripItem,
																				  this.statusLearnHowToGoOnlineStripItem});
			this.statusContextMenuStrip.Name = "statusContextMenuStrip";
			this.statusContextMenuStrip.OwnerItem = this.statusCompanyFileDropDownButton;
			this.statusContextMenuStrip.RoundedBackgroundPainter = null;
			this.statusContextMenuStrip.Size = new System.Drawing.Size(240, 92);
			// 
			// statusUsersStripItem
			// 
			this.statusUsersStripItem.DataBindings.Add(new System.Windows.Forms.Binding("Available", this._viewModelBindingSource, "IsStatusUsersMenuVisible", true));
			this.statusUsersStripItem.IconType = Huxley.UI.Framework.Skin.IconType.Skin;
			this.statusUsersStripItem.Name = "statusUsersStripItem";
			this.statusUsersStripItem.Size = new System.Drawing.Size(239, 22);
			this.statusUsersStripItem.TagImage = null;
			this.statusUsersStripItem.TagType = TagType.None;
			this.statusUsersStripItem.Text = "User Access";
			this.statusUsersStripItem.Click += new System.EventHandler(this.UsersToolStripMenuItem_Click);
			// 
			// statusGoOnlineStripItem
			// 
			this.statusGoOnlineStripItem.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._viewModelBindingSource, "UploadCompanyFileMenuEnabled", true));
			this.statusGoOnlineStripItem.DataBindings.Add(new System.Windows.Forms.Binding("Available", this._viewModelBindingSource, "UploadCompanyFileMenuVisible", true));
			this.statusGoOnlineStripItem.IconType = Huxley.UI.Framework.Skin.IconType.Skin;
			this.statusGoOnlineStripItem.Name = "statusGoOnlineStripItem";
			this.statusGoOnlineStripItem.Size = new System.Drawing.Size(239, 22);
			this.statusGoOnlineStripItem.TagImage = null;
			this.statusGoOnlineStripItem.TagType = TagType.None;
			this.statusGoOnlineStripItem.Text = "Go Online (Upload This File)";
			this.statusGoOnlineStripItem.Click += new System.EventHandler(this.uploadCompanyFileDropItem_Click);
			// 
			// statusLearnAboutARStripItem
			// 
			this.statusLearnAboutARStripItem.DataBindings.Add(new System.Windows.Forms.Binding("Available", this._viewModelBindingSource, "IsLearnAboutAccountRightAvailable", true));
			this.statusLearnAboutARStripItem.IconType = Huxley.UI.Framework.Skin.IconType.Skin;
			this.statusLearnAboutARStripItem.Name = "statusLearnAboutARStripItem";
			this.statusLearnAboutARStripItem.Size = new System.Drawing.Size(239, 22);
			this.statusLearnAboutARStripItem.TagImage = null;
			this.statusLearnAboutARStripItem.TagType = TagType.None;
			this.statusLearnAboutARStripItem.Text = "Learn About AccountRight Live";
			this.statusLearnAboutARStripItem.Click += new System.EventHandler(this.statusLearnAboutARStripItem_Click);
			// 
			// statusLearnHowToGoOnlineStripItem
			// 
			this.statusLearnHowToGoOnlineStripItem.DataBindings.Add(new System.Windows.Forms.Binding("Available", this._viewModelBindingSource, "IsLearnHowToGoOnlineAvailable", true));
			this.statusLearnHowToGoOnlineStripItem.IconType = Huxley.UI.Framework.Skin.IconType.Skin;
			this.statusLearnHowToGoOnlineStripItem.Name = "statusLearnHowToGoOnlineStripItem";
			this.statusLearnHowToGoOnlineStripItem.Size = new System.Drawing.Size(239, 22);
			this.statusLearnHowToGoOnlineStripItem.TagImage = null;
			this.statusLearnHowToGoOnlineStripItem.TagType = TagType.None;
			this.statusLearnHowToGoOnlineStripItem.Text = "Learn How To Go Online";
			this.statusLearnHowToGoOnlineStripItem.Click += new System.EventHandler(this.statusLearnHowToGoOnlineStripItem_Click);
			// 
			// CSMDIParent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(892, 566);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.menuStrip);
			this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._viewModelBindingSource, "ApplicationCaption", true));
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "CSMDIParent";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "VALNEVIK AccountRight";
			this.Load += new System.EventHandler(this.MDIParent_Load);
			this.MdiChildActivate += new System.EventHandler(this.CSMDIParent_MdiChildActivate);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CSMDIParent_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.menuStrip)).EndInit();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.openDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.migrateCustomFormsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backupDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._viewModelBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.restoreDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.verifyCompanyDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optimiseCompanyDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uploadCompanyFileDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activeWorkstationsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeFinancialYearMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.impExpDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountantDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.receiveFromAccountantDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listsOfAccountsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendToAccountantDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendToCeeDataDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.switchCompanyFileUserDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exitDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.undoDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cutDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.copyDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pasteDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clearDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EraseDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saveAsRecurDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteLineDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertLineDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertHeaderDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertSubtotalDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectFrmListDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recapTransDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listsMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cardsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activitiesDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.jobsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.categoriesDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.taxCodesDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recurTransDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payrollCategoriesDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.superannuationFundsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.empClassificationsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customLstsFldNamesDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.priceLevelsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.suppliersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.employeeToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.personalToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customLstsDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsToolStripMenuItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.suppliersToolStripMenuItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.employeesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.personalToolStripMenuItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesPurchDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shippingMethodsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.referralSourcesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.paymentMethodsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.identifiersDropItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mniCurrencies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountsListToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordJournalEntryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyDataAuditorToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transferMoneyToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bASlinkToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendToAccountantToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendToVALNEVIKAccountantsOfficeToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareGSTReturnToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseSummaryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseProfitabilityDetailsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseAccountDetailToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spendMoneyToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.receiveMoneyToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InTraySpendMoneyToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bankfeedsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reconciliationAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareBankDeposittoolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printChequesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printReceiptsBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareElectronicPaymentsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printOrEmailRemittanceAdvicestoolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bankingRegisterToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loansAndFinanceToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseCashToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsBankingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enterInvoicesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.receivePaymentsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settleReturnsCreditsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesInformationToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesPurchasesInformationToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printOrEmailInvoicesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printOrEmailStatementsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printReceiptsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesRegisterToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseCustomerToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsSalesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreTimeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activitiesListToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enterActivitySlipToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enterTimesheetToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activityLogToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareTimeBillingInvoiceToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalTimeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreTimeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListTimeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsTimeBillingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentrePurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enterBillsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payBillsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InTrayPurchaseToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settleReturnsDebitsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesPurchasesInformationPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printOrEmailPurchaseOrdersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printChequesPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareElectronicPaymentsPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printTaxablePaymentMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesRegisterToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentrePurchasesToolStripMenuIte)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyseSupplierToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsPurchasesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentrePayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payrollCategoriesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.enterTimesheetPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.processPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payLiabilitiesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.paySuperannuationToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.managePaymentsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printPaychequesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printPaymentSummariesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payrollReportingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printPaySlipToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prepareElectronicPaymentsPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentrePayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsPayrollToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsListToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.receiveItemsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customListsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.adjustInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buildItemsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoBuildItemsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setItemPricesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.countInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationsListToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.moveItemsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionJournalToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemsRegisterToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsInventoryToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commandCentreCardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cardsListToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customListsCardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contactLogToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.identifiersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printMailingLabelsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.createPersonalisedLettersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredServicesCentreCardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDoListCardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.findTransactionsCardFileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.setupMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.easySetupAssistantToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.balancesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountOpeningBalancesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.jobOpeningBalancesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customerBalancesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.supplierBalancesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.linkedAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accountsBankingAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.purchasesAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.payrollAccountsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.profitSplitToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UsersToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.preferencesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.manageBankFeedsMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.importBankTrxMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.customiseFormsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exportCustomFormsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.importCustomFormsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.companyInformationToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.businessCalendarToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesNumberingToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.generalPayrollInfoToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportsMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.indexToReportsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportBatchesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.windowMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tileToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cascadeToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrangeIconsToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeAllToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.refreshAllToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.servicesMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.signForCloud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiSignOutFromCloud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiLiveSupportServices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesVALNEVIKInvoiceAppPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesRetailPointOfSaleProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesClientRelationshipManagementProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesAddOnSolutions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesVALNEVIKBiggerBusinessSolutions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesVisitTheVALNEVIKHomePage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesMyValnevikYourSelfServicePortal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesVisitTheVALNEVIKLoansPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsiServicesVisitTheVALNEVIKSecurityCentrePage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolsMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.importAssistToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.receivePaymentToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpMenuStrip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.valneVikPremierHelpToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsLearningCentre)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsShowHideFieldHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsConfirmCompanyFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsActivateCompanyFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsChangeSerialNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.changeProductToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsHelpUpdates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkForUpdatesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.registerForUpdatesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.turnOffOnUpdateMessagesToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currencyCalculatorItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsDiagnostics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tsNetworkStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aboutVALNEVIKPremierToolStripMenuItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rollBackAFinancialYearMenuItem)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolStripStatusLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolStripStatusLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusCompanyFileDropDownButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusContextMenuStrip)).EndInit();
			this.statusContextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusUsersStripItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusGoOnlineStripItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLearnAboutARStripItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusLearnHowToGoOnlineStripItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.skinSwitcher)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
