namespace VALNEVIK.Huxley.Application
{
    /// <summary>
    /// The starting point of the application.
    /// </summary>
    public partial class CSMDIParent
    {
        #region Menu Strip
        private void InitializeComponentPart4()
        {
            #region InitializeComponent
            // Reconcile Account 
            this.reconciliationAccountsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.reconciliationAccountsToolStripMenuItem.Text = "Reconcile &Accounts";
			this.reconciliationAccountsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);

 			// Bank Deposit menu item
			this.prepareBankDeposittoolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.prepareBankDeposittoolStripMenuItem.EntityInfoEntityId = null;
			this.prepareBankDeposittoolStripMenuItem.EntityInfoParameters = null;
			this.prepareBankDeposittoolStripMenuItem.EntityInfoType = null;
			this.prepareBankDeposittoolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(210));
			this.prepareBankDeposittoolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.prepareBankDeposittoolStripMenuItem.Name = "prepareBankDeposittoolStripMenuItem";
			this.prepareBankDeposittoolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.prepareBankDeposittoolStripMenuItem.TagImage = null;
			this.prepareBankDeposittoolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.prepareBankDeposittoolStripMenuItem.Text = "Prepare Ban&k Deposit";
			this.prepareBankDeposittoolStripMenuItem.Click += new System.EventHandler(this.prepareBankDeposittoolStripMenuItem_Click);
            // 
            // tssBanking1
            // 
            this.tssBanking1.Name = "tssBanking1";
            this.tssBanking1.Size = new System.Drawing.Size(249, 6);
			// 
			// printChequesToolStripMenuItem
			// 
			this.printChequesToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.printChequesToolStripMenuItem.EntityInfoEntityId = null;
			this.printChequesToolStripMenuItem.EntityInfoParameters = null;
			this.printChequesToolStripMenuItem.EntityInfoType = null;
			this.printChequesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(218));
			this.printChequesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printChequesToolStripMenuItem.Name = "printChequesToolStripMenuItem";
			this.printChequesToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.printChequesToolStripMenuItem.TagImage = null;
			this.printChequesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printChequesToolStripMenuItem.Text = "&Print Cheques";
			this.printChequesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// printReceiptsBankingToolStripMenuItem
			// 
			this.printReceiptsBankingToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.printReceiptsBankingToolStripMenuItem.EntityInfoEntityId = null;
			this.printReceiptsBankingToolStripMenuItem.EntityInfoParameters = null;
			this.printReceiptsBankingToolStripMenuItem.EntityInfoType = null;
			this.printReceiptsBankingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(225));
			this.printReceiptsBankingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printReceiptsBankingToolStripMenuItem.Name = "printReceiptsBankingToolStripMenuItem";
			this.printReceiptsBankingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.printReceiptsBankingToolStripMenuItem.TagImage = null;
			this.printReceiptsBankingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printReceiptsBankingToolStripMenuItem.Text = "Print or Email &Receipts";
			this.printReceiptsBankingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// prepareElectronicPaymentsToolStripMenuItem
			// 
			this.prepareElectronicPaymentsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.prepareElectronicPaymentsToolStripMenuItem.EntityInfoEntityId = null;
			this.prepareElectronicPaymentsToolStripMenuItem.EntityInfoParameters = null;
			this.prepareElectronicPaymentsToolStripMenuItem.EntityInfoType = null;
			this.prepareElectronicPaymentsToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(211));
			this.prepareElectronicPaymentsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.prepareElectronicPaymentsToolStripMenuItem.Name = "prepareElectronicPaymentsToolStripMenuItem";
			this.prepareElectronicPaymentsToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.prepareElectronicPaymentsToolStripMenuItem.TagImage = null;
			this.prepareElectronicPaymentsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.prepareElectronicPaymentsToolStripMenuItem.Text = "Prepare Elec&tronic Payments";
			this.prepareElectronicPaymentsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// printOrEmailRemittanceAdvicestoolStripMenuItem
			// 
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.EntityInfoEntityId = 1;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.EntityInfoParameters = null;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.EntityInfoType = null;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(217));
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.Name = "printOrEmailRemittanceAdvicestoolStripMenuItem";
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.TagImage = null;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.Text = "Print or Email Remittance A&dvices";
			this.printOrEmailRemittanceAdvicestoolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            //
            // tssBanking2
            //
            this.tssBanking2.Name = "tssBanking2";
            this.tssBanking2.Size = new System.Drawing.Size(249, 6);
			// 
			// transactionJournalBankingToolStripMenuItem
			// 
            this.transactionJournalBankingToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalBankingEntityInfoParameters", true));
			this.transactionJournalBankingToolStripMenuItem.EntityInfoEntityId = null;
			this.transactionJournalBankingToolStripMenuItem.EntityInfoParameters = null;
			this.transactionJournalBankingToolStripMenuItem.EntityInfoType = null;
			this.transactionJournalBankingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(136));
			this.transactionJournalBankingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.transactionJournalBankingToolStripMenuItem.Name = "transactionJournalBankingToolStripMenuItem";
			this.transactionJournalBankingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.transactionJournalBankingToolStripMenuItem.TagImage = null;
			this.transactionJournalBankingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.transactionJournalBankingToolStripMenuItem.Text = "Transaction &Journal";
            this.transactionJournalBankingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// bankingRegisterToolStripMenuItem
			// 
			this.bankingRegisterToolStripMenuItem.EntityInfoEntityId = null;
			this.bankingRegisterToolStripMenuItem.EntityInfoParameters = null;
			this.bankingRegisterToolStripMenuItem.EntityInfoType = null;
			this.bankingRegisterToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(23));
			this.bankingRegisterToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.bankingRegisterToolStripMenuItem.Name = "bankingRegisterToolStripMenuItem";
			this.bankingRegisterToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K;
			this.bankingRegisterToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.bankingRegisterToolStripMenuItem.TagImage = null;
			this.bankingRegisterToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.bankingRegisterToolStripMenuItem.Text = "Ba&nk Register";
            this.bankingRegisterToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            //
            // tssBanking3
            //
            this.tssBanking3.Name = "tssBanking3";
            this.tssBanking3.Size = new System.Drawing.Size(249, 6);
			// 
			// mPoweredServicesCentreBankingToolStripMenuItem
			// 
			this.mPoweredServicesCentreBankingToolStripMenuItem.EntityInfoEntityId = null;
			this.mPoweredServicesCentreBankingToolStripMenuItem.EntityInfoParameters = null;
			this.mPoweredServicesCentreBankingToolStripMenuItem.EntityInfoType = null;
			this.mPoweredServicesCentreBankingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(159));
			this.mPoweredServicesCentreBankingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.mPoweredServicesCentreBankingToolStripMenuItem.Name = "mPoweredServicesCentreBankingToolStripMenuItem";
			this.mPoweredServicesCentreBankingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.mPoweredServicesCentreBankingToolStripMenuItem.TagImage = null;
			this.mPoweredServicesCentreBankingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.mPoweredServicesCentreBankingToolStripMenuItem.Text = "M-P&owered Services Centre";
            this.mPoweredServicesCentreBankingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            //
            // tssBanking4
            //
            this.tssBanking4.Name = "tssBanking4";
            this.tssBanking4.Size = new System.Drawing.Size(249, 6);
            //
            // loansAndFinanceToolStripMenuItem
            // 
            this.loansAndFinanceToolStripMenuItem.EntityInfoEntityId = null;
            this.loansAndFinanceToolStripMenuItem.EntityInfoParameters = null;
            this.loansAndFinanceToolStripMenuItem.EntityInfoType = null;
			this.loansAndFinanceToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(419));
            this.loansAndFinanceToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.loansAndFinanceToolStripMenuItem.Name = "loansAndFinanceToolStripMenuItem";
            this.loansAndFinanceToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.loansAndFinanceToolStripMenuItem.TagImage = null;
            this.loansAndFinanceToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.loansAndFinanceToolStripMenuItem.Text = "&Loans and Finance";
            this.loansAndFinanceToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            this.tssBanking5.Name = "tssBanking5";
            this.tssBanking5.Size = new System.Drawing.Size(249, 6);
			// 
			// toDoListBankingToolStripMenuItem
			// 
            this.toDoListBankingToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListBankingLaunchEntityInfoParameters", true));
			this.toDoListBankingToolStripMenuItem.EntityInfoEntityId = null;
			this.toDoListBankingToolStripMenuItem.EntityInfoParameters = null;
			this.toDoListBankingToolStripMenuItem.EntityInfoType = null;
			this.toDoListBankingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(322));
			this.toDoListBankingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.toDoListBankingToolStripMenuItem.Name = "toDoListBankingToolStripMenuItem";
            this.toDoListBankingToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control;
			this.toDoListBankingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.toDoListBankingToolStripMenuItem.TagImage = null;
			this.toDoListBankingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.toDoListBankingToolStripMenuItem.Text = "&To Do List";
			this.toDoListBankingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // analyseCashToolStripMenuItem
            // 
            this.analyseCashToolStripMenuItem.EntityInfoEntityId = null;
            this.analyseCashToolStripMenuItem.EntityInfoParameters = null;
            this.analyseCashToolStripMenuItem.EntityInfoType = null;
			this.analyseCashToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(356));
            this.analyseCashToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.analyseCashToolStripMenuItem.Name = "analyseCashToolStripMenuItem";
            this.analyseCashToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.analyseCashToolStripMenuItem.TagImage = null;
            this.analyseCashToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.analyseCashToolStripMenuItem.Text = "Cash Analysis";
            this.analyseCashToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// findTransactionsBankingToolStripMenuItem
			// 
            this.findTransactionsBankingToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsBankingLaunchEntityInfoParameters", true));
			this.findTransactionsBankingToolStripMenuItem.EntityInfoEntityId = null;
			this.findTransactionsBankingToolStripMenuItem.EntityInfoParameters = null;
			this.findTransactionsBankingToolStripMenuItem.EntityInfoType = null;
			this.findTransactionsBankingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(88));
			this.findTransactionsBankingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.findTransactionsBankingToolStripMenuItem.Name = "findTransactionsBankingToolStripMenuItem";
			this.findTransactionsBankingToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
			this.findTransactionsBankingToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
			this.findTransactionsBankingToolStripMenuItem.TagImage = null;
			this.findTransactionsBankingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.findTransactionsBankingToolStripMenuItem.Text = "&Find Transactions";
			this.findTransactionsBankingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // salesToolStripMenuItem
            // 
            this.salesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandCentreSalesToolStripMenuItem,
            this.enterInvoicesToolStripMenuItem,
            this.receivePaymentsToolStripMenuItem,
            this.settleReturnsCreditsToolStripMenuItem,
            this.salesInformationToolStripMenuItem,
            this.salesPurchasesInformationToolStripMenuItem,
            this.tssSales1,
            this.printOrEmailInvoicesToolStripMenuItem,
            this.printOrEmailStatementsToolStripMenuItem,
            this.printReceiptsToolStripMenuItem,
            this.tssSales2,
            this.transactionJournalSalesToolStripMenuItem,
            this.salesRegisterToolStripMenuItem,
            this.tssSales3,
            this.mPoweredServicesCentreSalesToolStripMenuItem,
            this.tssSales4,
            this.toDoListSalesToolStripMenuItem,
            this.analyseSalesToolStripMenuItem,
            this.analyseCustomerToolStripMenuItem,
            this.findTransactionsSalesToolStripMenuItem});
            this.salesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.salesToolStripMenuItem.Name = "salesToolStripMenuItem";
            this.salesToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.salesToolStripMenuItem.TagImage = null;
            this.salesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.salesToolStripMenuItem.Text = "&Sales";
			// 
			// commandCentreSalesToolStripMenuItem
			// 
            this.commandCentreSalesToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentreSalesLaunchEntityInfoParameters", true));
			this.commandCentreSalesToolStripMenuItem.EntityInfoEntityId = null;
			this.commandCentreSalesToolStripMenuItem.EntityInfoParameters = null;
			this.commandCentreSalesToolStripMenuItem.EntityInfoType = null;
			this.commandCentreSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(43));
			this.commandCentreSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.commandCentreSalesToolStripMenuItem.Name = "commandCentreSalesToolStripMenuItem";
			this.commandCentreSalesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space;
			this.commandCentreSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.commandCentreSalesToolStripMenuItem.TagImage = null;
			this.commandCentreSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.commandCentreSalesToolStripMenuItem.Text = "&Command Centre";
            this.commandCentreSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// enterInvoicesToolStripMenuItem
			// 
			this.enterInvoicesToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.enterInvoicesToolStripMenuItem.EntityInfoEntityId = null;
			this.enterInvoicesToolStripMenuItem.EntityInfoParameters = null;
			this.enterInvoicesToolStripMenuItem.EntityInfoType = null;
			this.enterInvoicesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(74));
			this.enterInvoicesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.enterInvoicesToolStripMenuItem.Name = "enterInvoicesToolStripMenuItem";
			this.enterInvoicesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J;
			this.enterInvoicesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.enterInvoicesToolStripMenuItem.TagImage = null;
			this.enterInvoicesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.enterInvoicesToolStripMenuItem.Text = "Enter In&voices";
			this.enterInvoicesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// receivePaymentsToolStripMenuItem
			// 
			this.receivePaymentsToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.receivePaymentsToolStripMenuItem.EntityInfoEntityId = null;
			this.receivePaymentsToolStripMenuItem.EntityInfoParameters = null;
			this.receivePaymentsToolStripMenuItem.EntityInfoType = null;
			this.receivePaymentsToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(232));
			this.receivePaymentsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.receivePaymentsToolStripMenuItem.Name = "receivePaymentsToolStripMenuItem";
			this.receivePaymentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
			this.receivePaymentsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.receivePaymentsToolStripMenuItem.TagImage = null;
			this.receivePaymentsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.receivePaymentsToolStripMenuItem.Text = "Receive Pa&yments";
			this.receivePaymentsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// settleReturnsCreditsToolStripMenuItem
			// 
            this.settleReturnsCreditsToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "SettleReturnsCreditsLaunchEntityInfoParameters", true));
			this.settleReturnsCreditsToolStripMenuItem.EntityInfoEntityId = null;
			this.settleReturnsCreditsToolStripMenuItem.EntityInfoParameters = null;
			this.settleReturnsCreditsToolStripMenuItem.EntityInfoType = null;
			this.settleReturnsCreditsToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(249));
			this.settleReturnsCreditsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.settleReturnsCreditsToolStripMenuItem.Name = "settleReturnsCreditsToolStripMenuItem";
			this.settleReturnsCreditsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.settleReturnsCreditsToolStripMenuItem.TagImage = null;
			this.settleReturnsCreditsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.settleReturnsCreditsToolStripMenuItem.Text = "Settle Returns && Cre&dits";
            this.settleReturnsCreditsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// salesInformationToolStripMenuItem
			// 
			this.salesInformationToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.salesInformationToolStripMenuItem.EntityInfoEntityId = null;
			this.salesInformationToolStripMenuItem.EntityInfoParameters = null;
			this.salesInformationToolStripMenuItem.EntityInfoType = null;
			this.salesInformationToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(248));
			this.salesInformationToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.salesInformationToolStripMenuItem.Name = "salesInformationToolStripMenuItem";
			this.salesInformationToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.salesInformationToolStripMenuItem.TagImage = null;
			this.salesInformationToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.salesInformationToolStripMenuItem.Text = "Sales Information";
			this.salesInformationToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// salesPurchasesInformationToolStripMenuItem
			// 
			this.salesPurchasesInformationToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.salesPurchasesInformationToolStripMenuItem.EntityInfoEntityId = null;
			this.salesPurchasesInformationToolStripMenuItem.EntityInfoParameters = null;
			this.salesPurchasesInformationToolStripMenuItem.EntityInfoType = null;
			this.salesPurchasesInformationToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(248));
			this.salesPurchasesInformationToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.salesPurchasesInformationToolStripMenuItem.Name = "salesPurchasesInformationToolStripMenuItem";
			this.salesPurchasesInformationToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.salesPurchasesInformationToolStripMenuItem.TagImage = null;
			this.salesPurchasesInformationToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.salesPurchasesInformationToolStripMenuItem.Text = "Sales && Purchases I&nformation";
			this.salesPurchasesInformationToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// tssSales1
			// 
			this.tssSales1.Name = "tssSales1";
			this.tssSales1.Size = new System.Drawing.Size(232, 6);
			// 
			// printOrEmailInvoicesToolStripMenuItem
			// 
			this.printOrEmailInvoicesToolStripMenuItem.EntityInfoEntityId = null;
			this.printOrEmailInvoicesToolStripMenuItem.EntityInfoParameters = null;
			this.printOrEmailInvoicesToolStripMenuItem.EntityInfoType = null;
			this.printOrEmailInvoicesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(221));
			this.printOrEmailInvoicesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printOrEmailInvoicesToolStripMenuItem.Name = "printOrEmailInvoicesToolStripMenuItem";
			this.printOrEmailInvoicesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.printOrEmailInvoicesToolStripMenuItem.TagImage = null;
			this.printOrEmailInvoicesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printOrEmailInvoicesToolStripMenuItem.Text = "&Print or Email Invoices";
			this.printOrEmailInvoicesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// printOrEmailStatementsToolStripMenuItem
			// 
			this.printOrEmailStatementsToolStripMenuItem.EntityInfoEntityId = null;
			this.printOrEmailStatementsToolStripMenuItem.EntityInfoParameters = null;
			this.printOrEmailStatementsToolStripMenuItem.EntityInfoType = null;
			this.printOrEmailStatementsToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(226));
			this.printOrEmailStatementsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printOrEmailStatementsToolStripMenuItem.Name = "printOrEmailStatementsToolStripMenuItem";
			this.printOrEmailStatementsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.printOrEmailStatementsToolStripMenuItem.TagImage = null;
			this.printOrEmailStatementsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printOrEmailStatementsToolStripMenuItem.Text = "Print or Email State&ments";
			this.printOrEmailStatementsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// printReceiptsToolStripMenuItem
			// 
			this.printReceiptsToolStripMenuItem.EntityInfoEntityId = null;
			this.printReceiptsToolStripMenuItem.EntityInfoParameters = null;
			this.printReceiptsToolStripMenuItem.EntityInfoType = null;
			this.printReceiptsToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(225));
			this.printReceiptsToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.printReceiptsToolStripMenuItem.Name = "printReceiptsToolStripMenuItem";
			this.printReceiptsToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.printReceiptsToolStripMenuItem.TagImage = null;
			this.printReceiptsToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.printReceiptsToolStripMenuItem.Text = "Print or Email &Receipts";
			this.printReceiptsToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// tssSales2
			// 
			this.tssSales2.Name = "tssSales2";
			this.tssSales2.Size = new System.Drawing.Size(232, 6);
			// 
			// transactionJournalSalesToolStripMenuItem
			// 
            this.transactionJournalSalesToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalSalesEntityInfoParameters", true));
			this.transactionJournalSalesToolStripMenuItem.EntityInfoEntityId = null;
			this.transactionJournalSalesToolStripMenuItem.EntityInfoParameters = null;
			this.transactionJournalSalesToolStripMenuItem.EntityInfoType = null;
			this.transactionJournalSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(136));
			this.transactionJournalSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.transactionJournalSalesToolStripMenuItem.Name = "transactionJournalSalesToolStripMenuItem";
			this.transactionJournalSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.transactionJournalSalesToolStripMenuItem.TagImage = null;
			this.transactionJournalSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.transactionJournalSalesToolStripMenuItem.Text = "Transaction &Journal";
            this.transactionJournalSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// salesRegisterToolStripMenuItem
			// 
			this.salesRegisterToolStripMenuItem.EntityInfoEntityId = null;
			this.salesRegisterToolStripMenuItem.EntityInfoParameters = null;
			this.salesRegisterToolStripMenuItem.EntityInfoType = null;
			this.salesRegisterToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(249));
			this.salesRegisterToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.salesRegisterToolStripMenuItem.Name = "salesRegisterToolStripMenuItem";
			this.salesRegisterToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.salesRegisterToolStripMenuItem.TagImage = null;
			this.salesRegisterToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.salesRegisterToolStripMenuItem.Text = "Sales Register";
            this.salesRegisterToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            //
            // tssSales3
            //
            this.tssSales3.Name = "tssSales3";
            this.tssSales3.Size = new System.Drawing.Size(232, 6);
			// 
			// mPoweredServicesCentreSalesToolStripMenuItem
			// 
			this.mPoweredServicesCentreSalesToolStripMenuItem.EntityInfoEntityId = null;
			this.mPoweredServicesCentreSalesToolStripMenuItem.EntityInfoParameters = null;
			this.mPoweredServicesCentreSalesToolStripMenuItem.EntityInfoType = null;
			this.mPoweredServicesCentreSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(159));
			this.mPoweredServicesCentreSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.mPoweredServicesCentreSalesToolStripMenuItem.Name = "mPoweredServicesCentreSalesToolStripMenuItem";
			this.mPoweredServicesCentreSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.mPoweredServicesCentreSalesToolStripMenuItem.TagImage = null;
			this.mPoweredServicesCentreSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.mPoweredServicesCentreSalesToolStripMenuItem.Text = "M-P&owered Services Centre";
            this.mPoweredServicesCentreSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            //
            // tssSales4
            //
            this.tssSales4.Name = "tssSales4";
            this.tssSales4.Size = new System.Drawing.Size(232, 6);
			// 
			// toDoListSalesToolStripMenuItem
			// 
            this.toDoListSalesToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListSalesLaunchEntityInfoParameters", true));
			this.toDoListSalesToolStripMenuItem.EntityInfoEntityId = null;
			this.toDoListSalesToolStripMenuItem.EntityInfoParameters = null;
			this.toDoListSalesToolStripMenuItem.EntityInfoType = null;
			this.toDoListSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(322));
			this.toDoListSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.toDoListSalesToolStripMenuItem.Name = "toDoListSalesToolStripMenuItem";
			this.toDoListSalesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
			this.toDoListSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.toDoListSalesToolStripMenuItem.TagImage = null;
			this.toDoListSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.toDoListSalesToolStripMenuItem.Text = "&To Do List";
			this.toDoListSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // analyseSalesToolStripMenuItem
            // 
            this.analyseSalesToolStripMenuItem.EntityInfoEntityId = null;
            this.analyseSalesToolStripMenuItem.EntityInfoParameters = null;
            this.analyseSalesToolStripMenuItem.EntityInfoType = null;
			this.analyseSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(356));
            this.analyseSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.analyseSalesToolStripMenuItem.Name = "analyseSalesToolStripMenuItem";
            this.analyseSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.analyseSalesToolStripMenuItem.TagImage = null;
            this.analyseSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.analyseSalesToolStripMenuItem.Text = "Sales Analysis";
            this.analyseSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // analyseCustomerToolStripMenuItem
            // 
            this.analyseCustomerToolStripMenuItem.EntityInfoEntityId = null;
            this.analyseCustomerToolStripMenuItem.EntityInfoParameters = null;
            this.analyseCustomerToolStripMenuItem.EntityInfoType = null;
			this.analyseCustomerToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(356));
            this.analyseCustomerToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.analyseCustomerToolStripMenuItem.Name = "analyseCustomerToolStripMenuItem";
            this.analyseCustomerToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.analyseCustomerToolStripMenuItem.TagImage = null;
            this.analyseCustomerToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.analyseCustomerToolStripMenuItem.Text = "Customer Analysis";
            this.analyseCustomerToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// findTransactionsSalesToolStripMenuItem
			// 
            this.findTransactionsSalesToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsSalesLaunchEntityInfoParameters", true));
			this.findTransactionsSalesToolStripMenuItem.EntityInfoEntityId = null;
			this.findTransactionsSalesToolStripMenuItem.EntityInfoParameters = null;
			this.findTransactionsSalesToolStripMenuItem.EntityInfoType = null;
			this.findTransactionsSalesToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(88));
			this.findTransactionsSalesToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.findTransactionsSalesToolStripMenuItem.Name = "findTransactionsSalesToolStripMenuItem";
			this.findTransactionsSalesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
			this.findTransactionsSalesToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
			this.findTransactionsSalesToolStripMenuItem.TagImage = null;
			this.findTransactionsSalesToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.findTransactionsSalesToolStripMenuItem.Text = "&Find Transactions";
            this.findTransactionsSalesToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // timeBillingToolStripMenuItem
            // 
            this.timeBillingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandCentreTimeBillingToolStripMenuItem,
            this.activitiesListToolStripMenuItem,
            this.enterActivitySlipToolStripMenuItem,
            this.enterTimesheetToolStripMenuItem,
            this.activityLogToolStripMenuItem,
            this.prepareTimeBillingInvoiceToolStripMenuItem,
            this.tssTimeBilling1,
            this.transactionJournalTimeBillingToolStripMenuItem,
            this.tssTimeBilling2,
            this.mPoweredServicesCentreTimeBillingToolStripMenuItem,
            this.tssTimeBilling3,
            this.toDoListTimeBillingToolStripMenuItem,
            this.findTransactionsTimeBillingToolStripMenuItem});
            this.timeBillingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
            this.timeBillingToolStripMenuItem.Name = "timeBillingToolStripMenuItem";
            this.timeBillingToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.timeBillingToolStripMenuItem.TagImage = null;
            this.timeBillingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
            this.timeBillingToolStripMenuItem.Text = "&Time Billing";
			// 
			// commandCentreTimeBillingToolStripMenuItem
			// 
            this.commandCentreTimeBillingToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentreTimeBillingLaunchEntityInfoParameters", true));
			this.commandCentreTimeBillingToolStripMenuItem.EntityInfoEntityId = null;
			this.commandCentreTimeBillingToolStripMenuItem.EntityInfoParameters = null;
			this.commandCentreTimeBillingToolStripMenuItem.EntityInfoType = null;
			this.commandCentreTimeBillingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(43));
			this.commandCentreTimeBillingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.commandCentreTimeBillingToolStripMenuItem.Name = "commandCentreTimeBillingToolStripMenuItem";
			this.commandCentreTimeBillingToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space;
			this.commandCentreTimeBillingToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.commandCentreTimeBillingToolStripMenuItem.TagImage = null;
			this.commandCentreTimeBillingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.commandCentreTimeBillingToolStripMenuItem.Text = "&Command Centre";
            this.commandCentreTimeBillingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// activitiesListToolStripMenuItem
			// 
			this.activitiesListToolStripMenuItem.EntityInfoEntityId = null;
			this.activitiesListToolStripMenuItem.EntityInfoParameters = null;
			this.activitiesListToolStripMenuItem.EntityInfoType = null;
			this.activitiesListToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(6));
			this.activitiesListToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.activitiesListToolStripMenuItem.Name = "activitiesListToolStripMenuItem";
			this.activitiesListToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.activitiesListToolStripMenuItem.TagImage = null;
			this.activitiesListToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.activitiesListToolStripMenuItem.Text = "&Activities List";
			this.activitiesListToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// enterActivitySlipToolStripMenuItem
			// 
			this.enterActivitySlipToolStripMenuItem.EntityInfoEditMode = VALNEVIK.Huxley.UI.API.Base.EditMode.Add;
			this.enterActivitySlipToolStripMenuItem.EntityInfoEntityId = null;
			this.enterActivitySlipToolStripMenuItem.EntityInfoParameters = null;
			this.enterActivitySlipToolStripMenuItem.EntityInfoType = null;
			this.enterActivitySlipToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(72));
			this.enterActivitySlipToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.enterActivitySlipToolStripMenuItem.Name = "enterActivitySlipToolStripMenuItem";
			this.enterActivitySlipToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.enterActivitySlipToolStripMenuItem.TagImage = null;
			this.enterActivitySlipToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.enterActivitySlipToolStripMenuItem.Text = "&Enter Activity Slip";
			this.enterActivitySlipToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// enterTimesheetToolStripMenuItem
			// 
			this.enterTimesheetToolStripMenuItem.EntityInfoEntityId = null;
			this.enterTimesheetToolStripMenuItem.EntityInfoParameters = null;
			this.enterTimesheetToolStripMenuItem.EntityInfoType = null;
			this.enterTimesheetToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(85));
			this.enterTimesheetToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.enterTimesheetToolStripMenuItem.Name = "enterTimesheetToolStripMenuItem";
			this.enterTimesheetToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.enterTimesheetToolStripMenuItem.TagImage = null;
			this.enterTimesheetToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.enterTimesheetToolStripMenuItem.Text = "Enter Ti&mesheet";
			this.enterTimesheetToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// activityLogToolStripMenuItem
			// 
			this.activityLogToolStripMenuItem.EntityInfoEntityId = null;
			this.activityLogToolStripMenuItem.EntityInfoParameters = null;
			this.activityLogToolStripMenuItem.EntityInfoType = null;
			this.activityLogToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(7));
			this.activityLogToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.activityLogToolStripMenuItem.Name = "activityLogToolStripMenuItem";
			this.activityLogToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.activityLogToolStripMenuItem.TagImage = null;
			this.activityLogToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.activityLogToolStripMenuItem.Text = "Activit&y Log";
			this.activityLogToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// prepareTimeBillingInvoiceToolStripMenuItem
			// 
			this.prepareTimeBillingInvoiceToolStripMenuItem.EntityInfoEntityId = null;
			this.prepareTimeBillingInvoiceToolStripMenuItem.EntityInfoParameters = null;
			this.prepareTimeBillingInvoiceToolStripMenuItem.EntityInfoType = null;
			this.prepareTimeBillingInvoiceToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(213));
			this.prepareTimeBillingInvoiceToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.prepareTimeBillingInvoiceToolStripMenuItem.Name = "prepareTimeBillingInvoiceToolStripMenuItem";
			this.prepareTimeBillingInvoiceToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.prepareTimeBillingInvoiceToolStripMenuItem.TagImage = null;
			this.prepareTimeBillingInvoiceToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.prepareTimeBillingInvoiceToolStripMenuItem.Text = "&Prepare Time Billing Invoice";
			this.prepareTimeBillingInvoiceToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
			// 
			// tssTimeBilling1
			// 
			this.tssTimeBilling1.Name = "tssTimeBilling1";
            this.tssTimeBilling1.Size = new System.Drawing.Size(218, 6);
			// 
			// transactionJournalTimeBillingToolStripMenuItem
			// 
            this.transactionJournalTimeBillingToolStripMenuItem.DataBindings.Add(
                new System.Windows.Forms.Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalSalesEntityInfoParameters", true));
			this.transactionJournalTimeBillingToolStripMenuItem.EntityInfoEntityId = null;
			this.transactionJournalTimeBillingToolStripMenuItem.EntityInfoParameters = null;
			this.transactionJournalTimeBillingToolStripMenuItem.EntityInfoType = null;
			this.transactionJournalTimeBillingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(136));
			this.transactionJournalTimeBillingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.transactionJournalTimeBillingToolStripMenuItem.Name = "transactionJournalTimeBillingToolStripMenuItem";
			this.transactionJournalTimeBillingToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.transactionJournalTimeBillingToolStripMenuItem.TagImage = null;
			this.transactionJournalTimeBillingToolStripMenuItem.TagType = VALNEVIK.Huxley.UI.Framework.Skin.TagType.DynamicImage;
			this.transactionJournalTimeBillingToolStripMenuItem.Text = "Transaction &Journal";
            this.transactionJournalTimeBillingToolStripMenuItem.Click += new System.EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssTimeBilling2
            // 
            this.tssTimeBilling2.Name = "tssTimeBilling2";
            this.tssTimeBilling2.Size = new System.Drawing.Size(218, 6);
			// 
			// mPoweredServicesCentreTimeBillingToolStripMenuItem
			// 
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.EntityInfoEntityId = null;
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.EntityInfoParameters = null;
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.EntityInfoType = null;
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.FormTypeId = ((VALNEVIK.Huxley.UI.API.Base.UIViewType)(159));
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.IconType = VALNEVIK.Huxley.UI.Framework.Skin.IconType.FormImage;
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.Name = "mPoweredServicesCentreTimeBillingToolStripMenuItem";
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.mPoweredServicesCentreTimeBillingToolStripMenuItem.TagImage = null;
		}
        #endregion

        #endregion
    }
}
