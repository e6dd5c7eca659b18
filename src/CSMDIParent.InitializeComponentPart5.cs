/*
 * Configures menu items for the Time Billing, Purchases and Payroll drop-downs, giving them view
 * types, edit modes, shortcuts and view-model bindings, and wiring their clicks to
 * screenLaunchMenuItem_Click.
 */
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controls.Standard;
using VALNEVIK.Huxley.UI.Framework.Skin;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Application
{
    public partial class CSMDIParent : Form, IParentForm
    {
        /// <summary>
        /// The order of items in each AddRange array sets the drop-down order, and separators split
        /// it into groups.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.mPoweredServicesCentreTimeBillingToolStripMenuItem.TagType = TagType.None;
            this.mPoweredServicesCentreTimeBillingToolStripMenuItem.Text = "M-P&owered Services Centre";
            this.mPoweredServicesCentreTimeBillingToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssTimeBilling3
            // 
            this.tssTimeBilling3.Name = "tssTimeBilling3";
            this.tssTimeBilling3.Size = new Size(218, 6);
            // 
            // toDoListTimeBillingToolStripMenuItem
            // 
            this.toDoListTimeBillingToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListTimeBillingLaunchEntityInfoParameters", true));
            this.toDoListTimeBillingToolStripMenuItem.EntityInfoEntityId = null;
            this.toDoListTimeBillingToolStripMenuItem.EntityInfoParameters = null;
            this.toDoListTimeBillingToolStripMenuItem.EntityInfoType = null;
            this.toDoListTimeBillingToolStripMenuItem.FormTypeId = UIViewType.ToDoList;
            this.toDoListTimeBillingToolStripMenuItem.IconType = IconType.None;
            this.toDoListTimeBillingToolStripMenuItem.Name = "toDoListTimeBillingToolStripMenuItem";
            this.toDoListTimeBillingToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
            this.toDoListTimeBillingToolStripMenuItem.Size = new Size(221, 22);
            this.toDoListTimeBillingToolStripMenuItem.TagImage = null;
            this.toDoListTimeBillingToolStripMenuItem.TagType = TagType.None;
            this.toDoListTimeBillingToolStripMenuItem.Text = "&To Do List";
            this.toDoListTimeBillingToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // findTransactionsTimeBillingToolStripMenuItem
            // 
            this.findTransactionsTimeBillingToolStripMenuItem.EntityInfoEntityId = null;
            this.findTransactionsTimeBillingToolStripMenuItem.EntityInfoParameters = null;
            this.findTransactionsTimeBillingToolStripMenuItem.EntityInfoType = null;
            this.findTransactionsTimeBillingToolStripMenuItem.FormTypeId = UIViewType.FindTransactions;
            this.findTransactionsTimeBillingToolStripMenuItem.IconType = IconType.None;
            this.findTransactionsTimeBillingToolStripMenuItem.Name = "findTransactionsTimeBillingToolStripMenuItem";
            this.findTransactionsTimeBillingToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.findTransactionsTimeBillingToolStripMenuItem.Size = new Size(221, 22);
            this.findTransactionsTimeBillingToolStripMenuItem.TagImage = null;
            this.findTransactionsTimeBillingToolStripMenuItem.TagType = TagType.None;
            this.findTransactionsTimeBillingToolStripMenuItem.Text = "&Find Transactions";
            this.findTransactionsTimeBillingToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // purchasesToolStripMenuItem
            // 
            this.purchasesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.commandCentrePurchasesToolStripMenuItem,
                this.enterBillsToolStripMenuItem,
                this.payBillsToolStripMenuItem,
                this.InTrayPurchaseToolStripMenuItem,
                this.settleReturnsDebitsToolStripMenuItem,
                this.salesPurchasesInformationPurchasesToolStripMenuItem,
                this.tssPurchases1,
                this.printOrEmailPurchaseOrdersToolStripMenuItem,
                this.printChequesPurchasesToolStripMenuItem,
                this.prepareElectronicPaymentsPurchasesToolStripMenuItem,
                this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem,
                this.printTaxablePaymentMenuItem,
                this.tssPurchases2,
                this.transactionJournalPurchasesToolStripMenuItem,
                this.purchasesRegisterToolStripMenuItem,
                this.tssPurchases3,
                this.mPoweredServicesCentrePurchasesToolStripMenuIte,
                this.tssPurchases4,
                this.toDoListPurchasesToolStripMenuItem,
                this.analyseSupplierToolStripMenuItem,
                this.findTransactionsPurchasesToolStripMenuItem});
            this.purchasesToolStripMenuItem.IconType = IconType.None;
            this.purchasesToolStripMenuItem.Name = "purchasesToolStripMenuItem";
            this.purchasesToolStripMenuItem.Size = new Size(137, 22);
            this.purchasesToolStripMenuItem.TagImage = null;
            this.purchasesToolStripMenuItem.TagType = TagType.None;
            this.purchasesToolStripMenuItem.Text = "&Purchases";
            // 
            // commandCentrePurchasesToolStripMenuItem
            // 
            this.commandCentrePurchasesToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentrePurchasesLaunchEntityInfoParameters", true));
            this.commandCentrePurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.commandCentrePurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.commandCentrePurchasesToolStripMenuItem.EntityInfoType = null;
            this.commandCentrePurchasesToolStripMenuItem.FormTypeId = UIViewType.CommandCentre;
            this.commandCentrePurchasesToolStripMenuItem.IconType = IconType.None;
            this.commandCentrePurchasesToolStripMenuItem.Name = "commandCentrePurchasesToolStripMenuItem";
            this.commandCentrePurchasesToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D5;
            this.commandCentrePurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.commandCentrePurchasesToolStripMenuItem.TagImage = null;
            this.commandCentrePurchasesToolStripMenuItem.TagType = TagType.None;
            this.commandCentrePurchasesToolStripMenuItem.Text = "&Command Centre";
            this.commandCentrePurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // enterBillsToolStripMenuItem
            // 
            this.enterBillsToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.enterBillsToolStripMenuItem.EntityInfoEntityId = null;
            this.enterBillsToolStripMenuItem.EntityInfoParameters = null;
            this.enterBillsToolStripMenuItem.EntityInfoType = null;
            this.enterBillsToolStripMenuItem.FormTypeId = UIViewType.EnterBills;
            this.enterBillsToolStripMenuItem.IconType = IconType.None;
            this.enterBillsToolStripMenuItem.Name = "enterBillsToolStripMenuItem";
            this.enterBillsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.E;
            this.enterBillsToolStripMenuItem.Size = new Size(252, 22);
            this.enterBillsToolStripMenuItem.TagImage = null;
            this.enterBillsToolStripMenuItem.TagType = TagType.None;
            this.enterBillsToolStripMenuItem.Text = "Enter Bill&s";
            this.enterBillsToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // payBillsToolStripMenuItem
            // 
            this.payBillsToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.payBillsToolStripMenuItem.EntityInfoEntityId = null;
            this.payBillsToolStripMenuItem.EntityInfoParameters = null;
            this.payBillsToolStripMenuItem.EntityInfoType = null;
            this.payBillsToolStripMenuItem.FormTypeId = UIViewType.PayBills;
            this.payBillsToolStripMenuItem.IconType = IconType.None;
            this.payBillsToolStripMenuItem.Name = "payBillsToolStripMenuItem";
            this.payBillsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.M;
            this.payBillsToolStripMenuItem.Size = new Size(252, 22);
            this.payBillsToolStripMenuItem.TagImage = null;
            this.payBillsToolStripMenuItem.TagType = TagType.None;
            this.payBillsToolStripMenuItem.Text = "Pay Bi&lls";
            this.payBillsToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // InTrayPurchaseToolStripMenuItem
            // 
            this.InTrayPurchaseToolStripMenuItem.EntityInfoEntityId = null;
            this.InTrayPurchaseToolStripMenuItem.EntityInfoParameters = null;
            this.InTrayPurchaseToolStripMenuItem.EntityInfoType = null;
            this.InTrayPurchaseToolStripMenuItem.FormTypeId = UIViewType.InTray;
            this.InTrayPurchaseToolStripMenuItem.IconType = IconType.None;
            this.InTrayPurchaseToolStripMenuItem.Name = "InTrayPurchaseToolStripMenuItem";
            this.InTrayPurchaseToolStripMenuItem.Size = new Size(252, 22);
            this.InTrayPurchaseToolStripMenuItem.TagImage = null;
            this.InTrayPurchaseToolStripMenuItem.TagType = TagType.None;
            this.InTrayPurchaseToolStripMenuItem.Text = "In Tr&ay";
            this.InTrayPurchaseToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // settleReturnsDebitsToolStripMenuItem
            // 
            this.settleReturnsDebitsToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "SettleReturnsDebitsLaunchEntityInfoParameters", true));
            this.settleReturnsDebitsToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.settleReturnsDebitsToolStripMenuItem.EntityInfoEntityId = null;
            this.settleReturnsDebitsToolStripMenuItem.EntityInfoParameters = null;
            this.settleReturnsDebitsToolStripMenuItem.EntityInfoType = null;
            this.settleReturnsDebitsToolStripMenuItem.FormTypeId = UIViewType.PurchasesRegister;
            this.settleReturnsDebitsToolStripMenuItem.IconType = IconType.None;
            this.settleReturnsDebitsToolStripMenuItem.Name = "settleReturnsDebitsToolStripMenuItem";
            this.settleReturnsDebitsToolStripMenuItem.Size = new Size(252, 22);
            this.settleReturnsDebitsToolStripMenuItem.TagImage = null;
            this.settleReturnsDebitsToolStripMenuItem.TagType = TagType.None;
            this.settleReturnsDebitsToolStripMenuItem.Text = "Settle Returns && &Debits";
            this.settleReturnsDebitsToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // salesPurchasesInformationPurchasesToolStripMenuItem
            // 
            this.salesPurchasesInformationPurchasesToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.EntityInfoType = null;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.FormTypeId = UIViewType.SalesPurchasesInformation;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.IconType = IconType.None;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.Name = "salesPurchasesInformationPurchasesToolStripMenuItem";
            this.salesPurchasesInformationPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.salesPurchasesInformationPurchasesToolStripMenuItem.TagImage = null;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.TagType = TagType.None;
            this.salesPurchasesInformationPurchasesToolStripMenuItem.Text = "Sales && Purchases I&nformation";
            this.salesPurchasesInformationPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPurchases1
            // 
            this.tssPurchases1.Name = "tssPurchases1";
            this.tssPurchases1.Size = new Size(249, 6);
            // 
            // printOrEmailPurchaseOrdersToolStripMenuItem
            // 
            this.printOrEmailPurchaseOrdersToolStripMenuItem.EntityInfoEntityId = null;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.EntityInfoParameters = null;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.EntityInfoType = null;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.FormTypeId = UIViewType.PrintOrEmailPurchaseOrders;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.IconType = IconType.None;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.Name = "printOrEmailPurchaseOrdersToolStripMenuItem";
            this.printOrEmailPurchaseOrdersToolStripMenuItem.Size = new Size(252, 22);
            this.printOrEmailPurchaseOrdersToolStripMenuItem.TagImage = null;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.TagType = TagType.None;
            this.printOrEmailPurchaseOrdersToolStripMenuItem.Text = "&Print or Email Purchase Orders";
            this.printOrEmailPurchaseOrdersToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // printChequesPurchasesToolStripMenuItem
            // 
            this.printChequesPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.printChequesPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.printChequesPurchasesToolStripMenuItem.EntityInfoType = null;
            this.printChequesPurchasesToolStripMenuItem.FormTypeId = UIViewType.PrintCheques;
            this.printChequesPurchasesToolStripMenuItem.IconType = IconType.None;
            this.printChequesPurchasesToolStripMenuItem.Name = "printChequesPurchasesToolStripMenuItem";
            this.printChequesPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.printChequesPurchasesToolStripMenuItem.TagImage = null;
            this.printChequesPurchasesToolStripMenuItem.TagType = TagType.None;
            this.printChequesPurchasesToolStripMenuItem.Text = "Pr&int Cheques";
            this.printChequesPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // prepareElectronicPaymentsPurchasesToolStripMenuItem
            // 
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.EntityInfoType = null;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.FormTypeId = UIViewType.PrepareElectronicPayments;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.IconType = IconType.None;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.Name = "prepareElectronicPaymentsPurchasesToolStripMenuItem";
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.TagImage = null;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.TagType = TagType.None;
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.Text = "Prepare Elec&tronic Payments";
            this.prepareElectronicPaymentsPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem
            // 
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.EntityInfoEntityId = 0;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.EntityInfoType = null;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.FormTypeId = UIViewType.PrintOrEmailRemittanceAdvices;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.IconType = IconType.None;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.Name = "printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem";
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.TagImage = null;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.TagType = TagType.None;
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.Text = "Print or E&mail Remittance Advices";
            this.printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // printTaxablePaymentMenuItem
            // 
            this.printTaxablePaymentMenuItem.DataBindings.Add(new Binding("Visible", this._viewModelBindingSource, "IsPrintTaxablePaymentMenuVisible", true));
            this.printTaxablePaymentMenuItem.EntityInfoEditMode = EditMode.New;
            this.printTaxablePaymentMenuItem.EntityInfoEntityId = null;
            this.printTaxablePaymentMenuItem.EntityInfoParameters = null;
            this.printTaxablePaymentMenuItem.EntityInfoType = null;
            this.printTaxablePaymentMenuItem.FormTypeId = UIViewType.PrintTaxablePayment;
            this.printTaxablePaymentMenuItem.IconType = IconType.None;
            this.printTaxablePaymentMenuItem.Name = "printTaxablePaymentMenuItem";
            this.printTaxablePaymentMenuItem.Size = new Size(252, 22);
            this.printTaxablePaymentMenuItem.TagImage = null;
            this.printTaxablePaymentMenuItem.TagType = TagType.None;
            this.printTaxablePaymentMenuItem.Text = "Print Ta&xable Payment";
            this.printTaxablePaymentMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPurchases2
            // 
            this.tssPurchases2.Name = "tssPurchases2";
            this.tssPurchases2.Size = new Size(249, 6);
            // 
            // transactionJournalPurchasesToolStripMenuItem
            // 
            this.transactionJournalPurchasesToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalPurchasesEntityInfoParameters", true));
            this.transactionJournalPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.transactionJournalPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.transactionJournalPurchasesToolStripMenuItem.EntityInfoType = null;
            this.transactionJournalPurchasesToolStripMenuItem.FormTypeId = UIViewType.TransactionJournal;
            this.transactionJournalPurchasesToolStripMenuItem.IconType = IconType.None;
            this.transactionJournalPurchasesToolStripMenuItem.Name = "transactionJournalPurchasesToolStripMenuItem";
            this.transactionJournalPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.transactionJournalPurchasesToolStripMenuItem.TagImage = null;
            this.transactionJournalPurchasesToolStripMenuItem.TagType = TagType.None;
            this.transactionJournalPurchasesToolStripMenuItem.Text = "Transaction &Journal";
            this.transactionJournalPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // purchasesRegisterToolStripMenuItem
            // 
            this.purchasesRegisterToolStripMenuItem.EntityInfoEntityId = null;
            this.purchasesRegisterToolStripMenuItem.EntityInfoParameters = null;
            this.purchasesRegisterToolStripMenuItem.EntityInfoType = null;
            this.purchasesRegisterToolStripMenuItem.FormTypeId = UIViewType.PurchasesRegister;
            this.purchasesRegisterToolStripMenuItem.IconType = IconType.None;
            this.purchasesRegisterToolStripMenuItem.Name = "purchasesRegisterToolStripMenuItem";
            this.purchasesRegisterToolStripMenuItem.Size = new Size(252, 22);
            this.purchasesRegisterToolStripMenuItem.TagImage = null;
            this.purchasesRegisterToolStripMenuItem.TagType = TagType.None;
            this.purchasesRegisterToolStripMenuItem.Text = "Purchases Re&gister";
            this.purchasesRegisterToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPurchases3
            // 
            this.tssPurchases3.Name = "tssPurchases3";
            this.tssPurchases3.Size = new Size(249, 6);
            // 
            // mPoweredServicesCentrePurchasesToolStripMenuIte
            // 
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.EntityInfoEntityId = null;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.EntityInfoParameters = null;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.EntityInfoType = null;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.FormTypeId = UIViewType.MPoweredServicesCentre;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.IconType = IconType.None;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.Name = "mPoweredServicesCentrePurchasesToolStripMenuIte";
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.Size = new Size(252, 22);
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.TagImage = null;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.TagType = TagType.None;
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.Text = "M-P&owered Services Centre";
            this.mPoweredServicesCentrePurchasesToolStripMenuIte.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPurchases4
            // 
            this.tssPurchases4.Name = "tssPurchases4";
            this.tssPurchases4.Size = new Size(249, 6);
            // 
            // toDoListPurchasesToolStripMenuItem
            // 
            this.toDoListPurchasesToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListPurchasesLaunchEntityInfoParameters", true));
            this.toDoListPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.toDoListPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.toDoListPurchasesToolStripMenuItem.EntityInfoType = null;
            this.toDoListPurchasesToolStripMenuItem.FormTypeId = UIViewType.ToDoList;
            this.toDoListPurchasesToolStripMenuItem.IconType = IconType.None;
            this.toDoListPurchasesToolStripMenuItem.Name = "toDoListPurchasesToolStripMenuItem";
            this.toDoListPurchasesToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
            this.toDoListPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.toDoListPurchasesToolStripMenuItem.TagImage = null;
            this.toDoListPurchasesToolStripMenuItem.TagType = TagType.None;
            this.toDoListPurchasesToolStripMenuItem.Text = "&To Do List";
            this.toDoListPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // analyseSupplierToolStripMenuItem
            // 
            this.analyseSupplierToolStripMenuItem.EntityInfoEntityId = null;
            this.analyseSupplierToolStripMenuItem.EntityInfoParameters = null;
            this.analyseSupplierToolStripMenuItem.EntityInfoType = null;
            this.analyseSupplierToolStripMenuItem.FormTypeId = UIViewType.SupplierAnalysis;
            this.analyseSupplierToolStripMenuItem.IconType = IconType.None;
            this.analyseSupplierToolStripMenuItem.Name = "analyseSupplierToolStripMenuItem";
            this.analyseSupplierToolStripMenuItem.Size = new Size(252, 22);
            this.analyseSupplierToolStripMenuItem.TagImage = null;
            this.analyseSupplierToolStripMenuItem.TagType = TagType.None;
            this.analyseSupplierToolStripMenuItem.Text = "Supplier Analysis";
            this.analyseSupplierToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // findTransactionsPurchasesToolStripMenuItem
            // 
            this.findTransactionsPurchasesToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsPurchasesLaunchEntityInfoParameters", true));
            this.findTransactionsPurchasesToolStripMenuItem.EntityInfoEntityId = null;
            this.findTransactionsPurchasesToolStripMenuItem.EntityInfoParameters = null;
            this.findTransactionsPurchasesToolStripMenuItem.EntityInfoType = null;
            this.findTransactionsPurchasesToolStripMenuItem.FormTypeId = UIViewType.FindTransactions;
            this.findTransactionsPurchasesToolStripMenuItem.IconType = IconType.None;
            this.findTransactionsPurchasesToolStripMenuItem.Name = "findTransactionsPurchasesToolStripMenuItem";
            this.findTransactionsPurchasesToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            this.findTransactionsPurchasesToolStripMenuItem.Size = new Size(252, 22);
            this.findTransactionsPurchasesToolStripMenuItem.TagImage = null;
            this.findTransactionsPurchasesToolStripMenuItem.TagType = TagType.None;
            this.findTransactionsPurchasesToolStripMenuItem.Text = "&Find Transactions";
            this.findTransactionsPurchasesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // payrollToolStripMenuItem
            // 
            this.payrollToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.commandCentrePayrollToolStripMenuItem,
                this.payrollCategoriesToolStripMenuItem,
                this.enterTimesheetPayrollToolStripMenuItem,
                this.processPayrollToolStripMenuItem,
                this.payLiabilitiesToolStripMenuItem,
                this.paySuperannuationToolStripMenuItem,
                this.managePaymentsToolStripMenuItem,
                this.tssPayroll1,
                this.printPaychequesToolStripMenuItem,
                this.printPaymentSummariesToolStripMenuItem,
                this.payrollReportingToolStripMenuItem,
                this.printPaySlipToolStripMenuItem,
                this.prepareElectronicPaymentsPayrollToolStripMenuItem,
                this.tssPayroll2,
                this.transactionJournalPayrollToolStripMenuItem,
                this.tssPayroll3,
                this.mPoweredServicesCentrePayrollToolStripMenuItem,
                this.tssPayroll4,
                this.toDoListPayrollToolStripMenuItem,
                this.findTransactionsPayrollToolStripMenuItem});
            this.payrollToolStripMenuItem.IconType = IconType.None;
            this.payrollToolStripMenuItem.Name = "payrollToolStripMenuItem";
            this.payrollToolStripMenuItem.Size = new Size(137, 22);
            this.payrollToolStripMenuItem.TagImage = null;
            this.payrollToolStripMenuItem.TagType = TagType.None;
            this.payrollToolStripMenuItem.Text = "Pay&roll";
            // 
            // commandCentrePayrollToolStripMenuItem
            // 
            this.commandCentrePayrollToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "CommandCentrePayrollLaunchEntityInfoParameters", true));
            this.commandCentrePayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.commandCentrePayrollToolStripMenuItem.EntityInfoParameters = null;
            this.commandCentrePayrollToolStripMenuItem.EntityInfoType = null;
            this.commandCentrePayrollToolStripMenuItem.FormTypeId = UIViewType.CommandCentre;
            this.commandCentrePayrollToolStripMenuItem.IconType = IconType.None;
            this.commandCentrePayrollToolStripMenuItem.Name = "commandCentrePayrollToolStripMenuItem";
            this.commandCentrePayrollToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D6;
            this.commandCentrePayrollToolStripMenuItem.Size = new Size(226, 22);
            this.commandCentrePayrollToolStripMenuItem.TagImage = null;
            this.commandCentrePayrollToolStripMenuItem.TagType = TagType.None;
            this.commandCentrePayrollToolStripMenuItem.Text = "&Command Centre";
            this.commandCentrePayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // payrollCategoriesToolStripMenuItem
            // 
            this.payrollCategoriesToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.payrollCategoriesToolStripMenuItem.EntityInfoEntityId = null;
            this.payrollCategoriesToolStripMenuItem.EntityInfoParameters = null;
            this.payrollCategoriesToolStripMenuItem.EntityInfoType = null;
            this.payrollCategoriesToolStripMenuItem.FormTypeId = UIViewType.PayrollCategories;
            this.payrollCategoriesToolStripMenuItem.IconType = IconType.None;
            this.payrollCategoriesToolStripMenuItem.Name = "payrollCategoriesToolStripMenuItem";
            this.payrollCategoriesToolStripMenuItem.Size = new Size(226, 22);
            this.payrollCategoriesToolStripMenuItem.TagImage = null;
            this.payrollCategoriesToolStripMenuItem.TagType = TagType.None;
            this.payrollCategoriesToolStripMenuItem.Text = "Pa&yroll Categories";
            this.payrollCategoriesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // enterTimesheetPayrollToolStripMenuItem
            // 
            this.enterTimesheetPayrollToolStripMenuItem.EntityInfoEditMode = EditMode.Edit;
            this.enterTimesheetPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.enterTimesheetPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.enterTimesheetPayrollToolStripMenuItem.EntityInfoType = null;
            this.enterTimesheetPayrollToolStripMenuItem.FormTypeId = UIViewType.EnterTimesheet;
            this.enterTimesheetPayrollToolStripMenuItem.IconType = IconType.None;
            this.enterTimesheetPayrollToolStripMenuItem.Name = "enterTimesheetPayrollToolStripMenuItem";
            this.enterTimesheetPayrollToolStripMenuItem.Size = new Size(226, 22);
            this.enterTimesheetPayrollToolStripMenuItem.TagImage = null;
            this.enterTimesheetPayrollToolStripMenuItem.TagType = TagType.None;
            this.enterTimesheetPayrollToolStripMenuItem.Text = "Enter Ti&mesheet";
            this.enterTimesheetPayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // processPayrollToolStripMenuItem
            // 
            this.processPayrollToolStripMenuItem.EntityInfoEditMode = EditMode.Edit;
            this.processPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.processPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.processPayrollToolStripMenuItem.EntityInfoType = null;
            this.processPayrollToolStripMenuItem.FormTypeId = UIViewType.ProcessPayroll;
            this.processPayrollToolStripMenuItem.IconType = IconType.None;
            this.processPayrollToolStripMenuItem.Name = "processPayrollToolStripMenuItem";
            this.processPayrollToolStripMenuItem.Size = new Size(226, 22);
            this.processPayrollToolStripMenuItem.TagImage = null;
            this.processPayrollToolStripMenuItem.TagType = TagType.None;
            this.processPayrollToolStripMenuItem.Text = "Proc&ess Payroll";
            this.processPayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // payLiabilitiesToolStripMenuItem
            // 
            this.payLiabilitiesToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.payLiabilitiesToolStripMenuItem.EntityInfoEntityId = null;
            this.payLiabilitiesToolStripMenuItem.EntityInfoParameters = null;
            this.payLiabilitiesToolStripMenuItem.EntityInfoType = null;
            this.payLiabilitiesToolStripMenuItem.FormTypeId = UIViewType.PayLiabilities;
            this.payLiabilitiesToolStripMenuItem.IconType = IconType.None;
            this.payLiabilitiesToolStripMenuItem.Name = "payLiabilitiesToolStripMenuItem";
            this.payLiabilitiesToolStripMenuItem.Size = new Size(226, 22);
            this.payLiabilitiesToolStripMenuItem.TagImage = null;
            this.payLiabilitiesToolStripMenuItem.TagType = TagType.None;
            this.payLiabilitiesToolStripMenuItem.Text = "Pay Lia&bilities";
            this.payLiabilitiesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // paySuperannuationToolStripMenuItem
            // 
            this.paySuperannuationToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.paySuperannuationToolStripMenuItem.EntityInfoEntityId = null;
            this.paySuperannuationToolStripMenuItem.EntityInfoParameters = null;
            this.paySuperannuationToolStripMenuItem.EntityInfoType = null;
            this.paySuperannuationToolStripMenuItem.FormTypeId = UIViewType.PaySuperannuation;
            this.paySuperannuationToolStripMenuItem.IconType = IconType.None;
            this.paySuperannuationToolStripMenuItem.Name = "paySuperannuationToolStripMenuItem";
            this.paySuperannuationToolStripMenuItem.Size = new Size(226, 22);
            this.paySuperannuationToolStripMenuItem.TagImage = null;
            this.paySuperannuationToolStripMenuItem.TagType = TagType.None;
            this.paySuperannuationToolStripMenuItem.Text = "Pay Supera&nnuation";
            this.paySuperannuationToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // managePaymentsToolStripMenuItem
            // 
            this.managePaymentsToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.managePaymentsToolStripMenuItem.EntityInfoEntityId = null;
            this.managePaymentsToolStripMenuItem.EntityInfoParameters = null;
            this.managePaymentsToolStripMenuItem.EntityInfoType = null;
            this.managePaymentsToolStripMenuItem.FormTypeId = UIViewType.ManagePayments;
            this.managePaymentsToolStripMenuItem.IconType = IconType.None;
            this.managePaymentsToolStripMenuItem.Name = "managePaymentsToolStripMenuItem";
            this.managePaymentsToolStripMenuItem.Size = new Size(226, 22);
            this.managePaymentsToolStripMenuItem.TagImage = null;
            this.managePaymentsToolStripMenuItem.TagType = TagType.None;
            this.managePaymentsToolStripMenuItem.Text = "Manage Payment&s";
            this.managePaymentsToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPayroll1
            // 
            this.tssPayroll1.Name = "tssPayroll1";
            this.tssPayroll1.Size = new Size(223, 6);
            // 
            // printPaychequesToolStripMenuItem
            // 
            this.printPaychequesToolStripMenuItem.EntityInfoEntityId = null;
            this.printPaychequesToolStripMenuItem.EntityInfoParameters = null;
            this.printPaychequesToolStripMenuItem.EntityInfoType = null;
            this.printPaychequesToolStripMenuItem.FormTypeId = UIViewType.PrintCheques;
            this.printPaychequesToolStripMenuItem.IconType = IconType.None;
            this.printPaychequesToolStripMenuItem.Name = "printPaychequesToolStripMenuItem";
            this.printPaychequesToolStripMenuItem.Size = new Size(226, 22);
            this.printPaychequesToolStripMenuItem.TagImage = null;
            this.printPaychequesToolStripMenuItem.TagType = TagType.None;
            this.printPaychequesToolStripMenuItem.Text = "&Print Paycheques";
            this.printPaychequesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // printPaymentSummariesToolStripMenuItem
            // 
            this.printPaymentSummariesToolStripMenuItem.EntityInfoEditMode = EditMode.Edit;
            this.printPaymentSummariesToolStripMenuItem.EntityInfoEntityId = null;
            this.printPaymentSummariesToolStripMenuItem.EntityInfoParameters = null;
            this.printPaymentSummariesToolStripMenuItem.EntityInfoType = null;
            this.printPaymentSummariesToolStripMenuItem.FormTypeId = UIViewType.PreparePaymentSummaries;
            this.printPaymentSummariesToolStripMenuItem.IconType = IconType.None;
            this.printPaymentSummariesToolStripMenuItem.Name = "printPaymentSummariesToolStripMenuItem";
            this.printPaymentSummariesToolStripMenuItem.Size = new Size(226, 22);
            this.printPaymentSummariesToolStripMenuItem.TagImage = null;
            this.printPaymentSummariesToolStripMenuItem.TagType = TagType.None;
            this.printPaymentSummariesToolStripMenuItem.Text = "Prepare Payment S&ummaries";
            this.printPaymentSummariesToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // payrollReportingToolStripMenuItem
            // 
            this.payrollReportingToolStripMenuItem.EntityInfoEditMode = EditMode.Edit;
            this.payrollReportingToolStripMenuItem.EntityInfoEntityId = null;
            this.payrollReportingToolStripMenuItem.EntityInfoParameters = null;
            this.payrollReportingToolStripMenuItem.EntityInfoType = null;
            this.payrollReportingToolStripMenuItem.FormTypeId = UIViewType.PayrollReporting;
            this.payrollReportingToolStripMenuItem.IconType = IconType.None;
            this.payrollReportingToolStripMenuItem.Name = "payrollReportingToolStripMenuItem";
            this.payrollReportingToolStripMenuItem.Size = new Size(226, 22);
            this.payrollReportingToolStripMenuItem.TagImage = null;
            this.payrollReportingToolStripMenuItem.TagType = TagType.None;
            this.payrollReportingToolStripMenuItem.Text = "Payroll Rep&orting";
            this.payrollReportingToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // printPaySlipToolStripMenuItem
            // 
            this.printPaySlipToolStripMenuItem.EntityInfoEntityId = null;
            this.printPaySlipToolStripMenuItem.EntityInfoParameters = null;
            this.printPaySlipToolStripMenuItem.EntityInfoType = null;
            this.printPaySlipToolStripMenuItem.FormTypeId = UIViewType.PrintPaySlips;
            this.printPaySlipToolStripMenuItem.IconType = IconType.None;
            this.printPaySlipToolStripMenuItem.Name = "printPaySlipToolStripMenuItem";
            this.printPaySlipToolStripMenuItem.Size = new Size(226, 22);
            this.printPaySlipToolStripMenuItem.TagImage = null;
            this.printPaySlipToolStripMenuItem.TagType = TagType.None;
            this.printPaySlipToolStripMenuItem.Text = "Print/Emai&l Pay Slips";
            this.printPaySlipToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // prepareElectronicPaymentsPayrollToolStripMenuItem
            // 
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.EntityInfoEditMode = EditMode.New;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.EntityInfoType = null;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.FormTypeId = UIViewType.PrepareElectronicPayments;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.IconType = IconType.None;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.Name = "prepareElectronicPaymentsPayrollToolStripMenuItem";
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.Size = new Size(226, 22);
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.TagImage = null;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.TagType = TagType.None;
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.Text = "Prepare Elec&tronic Payments";
            this.prepareElectronicPaymentsPayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPayroll2
            // 
            this.tssPayroll2.Name = "tssPayroll2";
            this.tssPayroll2.Size = new Size(223, 6);
            // 
            // transactionJournalPayrollToolStripMenuItem
            // 
            this.transactionJournalPayrollToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "TransactionJournalPayrollEntityInfoParameters", true));
            this.transactionJournalPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.transactionJournalPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.transactionJournalPayrollToolStripMenuItem.EntityInfoType = null;
            this.transactionJournalPayrollToolStripMenuItem.FormTypeId = UIViewType.TransactionJournal;
            this.transactionJournalPayrollToolStripMenuItem.IconType = IconType.None;
            this.transactionJournalPayrollToolStripMenuItem.Name = "transactionJournalPayrollToolStripMenuItem";
            this.transactionJournalPayrollToolStripMenuItem.Size = new Size(226, 22);
            this.transactionJournalPayrollToolStripMenuItem.TagImage = null;
            this.transactionJournalPayrollToolStripMenuItem.TagType = TagType.None;
            this.transactionJournalPayrollToolStripMenuItem.Text = "Transaction &Journal";
            this.transactionJournalPayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPayroll3
            // 
            this.tssPayroll3.Name = "tssPayroll3";
            this.tssPayroll3.Size = new Size(223, 6);
            // 
            // mPoweredServicesCentrePayrollToolStripMenuItem
            // 
            this.mPoweredServicesCentrePayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.EntityInfoParameters = null;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.EntityInfoType = null;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.FormTypeId = UIViewType.MPoweredServicesCentre;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.IconType = IconType.None;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.Name = "mPoweredServicesCentrePayrollToolStripMenuItem";
            this.mPoweredServicesCentrePayrollToolStripMenuItem.Size = new Size(226, 22);
            this.mPoweredServicesCentrePayrollToolStripMenuItem.TagImage = null;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.TagType = TagType.None;
            this.mPoweredServicesCentrePayrollToolStripMenuItem.Text = "M-P&owered Services Centre";
            this.mPoweredServicesCentrePayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // tssPayroll4
            // 
            this.tssPayroll4.Name = "tssPayroll4";
            this.tssPayroll4.Size = new Size(223, 6);
            // 
            // toDoListPayrollToolStripMenuItem
            // 
            this.toDoListPayrollToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "TodoListPayrollLaunchEntityInfoParameters", true));
            this.toDoListPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.toDoListPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.toDoListPayrollToolStripMenuItem.EntityInfoType = null;
            this.toDoListPayrollToolStripMenuItem.FormTypeId = UIViewType.ToDoList;
            this.toDoListPayrollToolStripMenuItem.IconType = IconType.None;
            this.toDoListPayrollToolStripMenuItem.Name = "toDoListPayrollToolStripMenuItem";
            this.toDoListPayrollToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.T;
            this.toDoListPayrollToolStripMenuItem.Size = new Size(226, 22);
            this.toDoListPayrollToolStripMenuItem.TagImage = null;
            this.toDoListPayrollToolStripMenuItem.TagType = TagType.None;
            this.toDoListPayrollToolStripMenuItem.Text = "&To Do List";
            this.toDoListPayrollToolStripMenuItem.Click += new EventHandler(this.screenLaunchMenuItem_Click);
            // 
            // findTransactionsPayrollToolStripMenuItem
            // 
            this.findTransactionsPayrollToolStripMenuItem.DataBindings.Add(new Binding("EntityInfoParameters", this._viewModelBindingSource, "FindTransactionsPayrollLaunchEntityInfoParameters", true));
            this.findTransactionsPayrollToolStripMenuItem.EntityInfoEntityId = null;
            this.findTransactionsPayrollToolStripMenuItem.EntityInfoParameters = null;
            this.findTransactionsPayrollToolStripMenuItem.EntityInfoType = null;
            this.findTransactionsPayrollToolStripMenuItem.FormTypeId = UIViewType.FindTransactions;
            this.findTransactionsPayrollToolStripMenuItem.IconType = IconType.None;
            this.findTransactionsPayrollToolStripMenuItem.Name = "findTransactionsPayrollToolStripMenuItem";
        }
    }
}
