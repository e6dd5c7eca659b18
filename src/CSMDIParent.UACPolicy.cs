/*
 * Applies per-user access control to the main window's menus and status strip. It builds a list of
 * controls that can be force-disabled and a dictionary mapping each SystemEntitlementId to the
 * controls that entitlement governs, then passes both, together with the HasUACEntitlement
 * predicate, to UACImplementation. The same pattern is then repeated for two controls that are
 * hidden rather than greyed out. The predicate reads the current user from
 * UIViewPresenter.ActiveCompanyFile each time it is called, so decisions reflect whoever is signed
 * in when ApplyUACPolicy runs. HasAnyEntitlement provides the same user lookup for testing several
 * entitlements in one call.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Framework.Utilities;

namespace VALNEVIK.Huxley.Application
{
    public partial class CSMDIParent : Form, IParentForm
    {
        /// <summary>
        /// Builds the access tables and applies them in two passes, disable/enable and then
        /// hide/show, and finally leaves the form enabled. The menu fields are read into the arrays
        /// at the moment this method runs, so it must be called after the designer code has created
        /// them. Any field that is still null at that point would simply be stored as a null
        /// element in the arrays. The tables are local, so every call rebuilds them from scratch
        /// and keeps no state between calls.
        /// </summary>
        private void ApplyUACPolicy()
        {
            // Full set of controls that the disable pass manages. It is passed alongside the
            // dictionary so that UACImplementation receives every managed item, not only those
            // named under one entitlement. How an item that appears here but under no key is
            // treated is decided inside that helper. A new menu entry placed under access control
            // needs to be added to this array and also to the array of its entitlement key below.
            // The element type is ICanForceDisabled, so only controls implementing that interface
            // can be listed.
            var enabledItems = new ICanForceDisabled[]
            {
                toDoListInventoryToolStripMenuItem, closeFinancialYearMenuItem, sendToAccountantToolStripMenuItem,
                printChequesPurchasesToolStripMenuItem, activitiesListToolStripMenuItem, prepareTimeBillingInvoiceToolStripMenuItem,
                rollBackAFinancialYearMenuItem, accountantDropItem, profitSplitToolStripMenuItem, tssAccounts3,
                sendToVALNEVIKAccountantsOfficeToolStripMenuItem, toDoListCardFileToolStripMenuItem, timeBillingToolStripMenuItem,
                importCustomFormsToolStripMenuItem, tssPayroll4, toDoListSalesToolStripMenuItem, tssPayroll1, tssPayroll2,
                findTransactionsAccountsToolStripMenuItem, salesInformationToolStripMenuItem, generalPayrollInfoToolStripMenuItem,
                InTraySpendMoneyToolStripMenuItem, customLstsFldNamesDropItem, salesPurchasesInformationToolStripMenuItem, employeesToolStripMenuItem,
                findTransactionsPayrollToolStripMenuItem, exportCustomFormsToolStripMenuItem, suppliersToolStripMenuItem1,
                printMailingLabelsToolStripMenuItem, transactionJournalPurchasesToolStripMenuItem, printOrEmailStatementsToolStripMenuItem,
                preferencesToolStripMenuItem, findTransactionsPurchasesToolStripMenuItem, salesPurchasesInformationPurchasesToolStripMenuItem,
                transferMoneyToolStripMenuItem, tssPurchases1, createPersonalisedLettersToolStripMenuItem, tssPurchases2, toDoListTimeBillingToolStripMenuItem,
                tssPurchases4, priceLevelsToolStripMenuItem, payBillsToolStripMenuItem, tssSetup2, tssSetup3, recordJournalEntryToolStripMenuItem, tssSetup1,
                payrollCategoriesDropItem, accountsDropItem, printPaymentSummariesToolStripMenuItem, purchasesRegisterToolStripMenuItem, customListsToolStripMenuItem,
                migrateCustomFormsToolStripMenuItem, businessCalendarToolStripMenuItem, commandCentreInventoryToolStripMenuItem, jobsDropItem,
                customLstsDropItem, prepareElectronicPaymentsPurchasesToolStripMenuItem, processPayrollToolStripMenuItem, payrollCategoriesToolStripMenuItem, findTransactionsSalesToolStripMenuItem,
                supplierBalancesToolStripMenuItem, findTransactionsBankingToolStripMenuItem, moveItemsToolStripMenuItem, customerToolStripMenuItem, reconciliationAccountsToolStripMenuItem,
                transactionJournalTimeBillingToolStripMenuItem, salesToolStripMenuItem, transactionJournalSalesToolStripMenuItem, settleReturnsDebitsToolStripMenuItem, activitiesDropItem,
                backupDropItem, commandCentrePurchasesToolStripMenuItem, countInventoryToolStripMenuItem, jobOpeningBalancesToolStripMenuItem, printReceiptsBankingToolStripMenuItem,
                sendToCeeDataDropItem, purchasesAccountsToolStripMenuItem, itemsDropItem, toDoListAccountsToolStripMenuItem, receiveItemsToolStripMenuItem, prepareGSTReturnToolStripMenuItem,
                itemsToolStripMenuItem, commandCentreBankingToolStripMenuItem, spendMoneyToolStripMenuItem, enterTimesheetPayrollToolStripMenuItem, tssAccounts6, recurTransDropItem,
                easySetupAssistantToolStripMenuItem, taxCodesDropItem, identifiersDropItem, customersToolStripMenuItem, salesRegisterToolStripMenuItem, autoBuildItemsToolStripMenuItem,
                prepareElectronicPaymentsToolStripMenuItem, empClassificationsDropItem, setItemPricesToolStripMenuItem, findTransactionsCardFileToolStripMenuItem, referralSourcesToolStripMenuItem,
                bankfeedsToolStripMenuItem, itemsListToolStripMenuItem, mniCurrencies, accountOpeningBalancesToolStripMenuItem, enterBillsToolStripMenuItem, commandCentreSalesToolStripMenuItem,
                identifiersToolStripMenuItem, toDoListPurchasesToolStripMenuItem, buildItemsToolStripMenuItem, bankingToolStripMenuItem, locationsDropItem, tssAccounts2, payrollAccountsToolStripMenuItem,
                analyseAccountDetailToolStripMenuItem, contactLogToolStripMenuItem, commandCentrePayrollToolStripMenuItem, printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem, commentsToolStripMenuItem,
                transactionJournalBankingToolStripMenuItem, printOrEmailRemittanceAdvicestoolStripMenuItem, employeeToolStripMenuItem, transactionJournalToolStripMenuItem, restoreDropItem, payLiabilitiesToolStripMenuItem, reportsMenuStrip,
                personalToolStripMenuItem1, shippingMethodsToolStripMenuItem, tssAccounts4, prepareBankDeposittoolStripMenuItem, commandCentreTimeBillingToolStripMenuItem, enterInvoicesToolStripMenuItem, analyseProfitabilityDetailsToolStripMenuItem,
                itemsRegisterToolStripMenuItem, manageBankFeedsMenuItem, indexToReportsToolStripMenuItem, printPaychequesToolStripMenuItem, tssLists4, transactionJournalPayrollToolStripMenuItem, superannuationFundsDropItem, tssLists2, tssLists1,
                prepareElectronicPaymentsPayrollToolStripMenuItem, printChequesToolStripMenuItem, findTransactionsInventoryToolStripMenuItem, changeProductToolStripMenuItem, accountsToolStripMenuItem, toDoListPayrollToolStripMenuItem,
                personalToolStripMenuItem, activityLogToolStripMenuItem, analyseCustomerToolStripMenuItem, customiseFormsToolStripMenuItem, managePaymentsToolStripMenuItem, purchasesToolStripMenuItem, findTransactionsTimeBillingToolStripMenuItem,
                printPaySlipToolStripMenuItem, customerBalancesToolStripMenuItem, salesPurchDropItem, adjustInventoryToolStripMenuItem, tssAccounts5, enterTimesheetToolStripMenuItem, salesAccountsToolStripMenuItem, commandCentreAccountsToolStripMenuItem,
                bASlinkToolStripMenuItem, suppliersToolStripMenuItem, tssBanking4, receiveMoneyToolStripMenuItem, itemsToolStripMenuItem1, paySuperannuationToolStripMenuItem, tssSales4, tssSales2,
                printReceiptsToolStripMenuItem, enterActivitySlipToolStripMenuItem, transactionJournalAccountsToolStripMenuItem, linkedAccountsToolStripMenuItem, bankingRegisterToolStripMenuItem, payrollToolStripMenuItem,
                InTrayPurchaseToolStripMenuItem, settleReturnsCreditsToolStripMenuItem, locationsListToolStripMenuItem, customListsCardFileToolStripMenuItem,
                paymentMethodsToolStripMenuItem, printOrEmailInvoicesToolStripMenuItem, inventoryToolStripMenuItem, printOrEmailPurchaseOrdersToolStripMenuItem,
                companyDataAuditorToolStripMenuItem, receivePaymentsToolStripMenuItem, analyseSupplierToolStripMenuItem,
                accountsListToolStripMenuItem, tssInventory3, toDoListBankingToolStripMenuItem, companyInformationToolStripMenuItem, accountsBankingAccountsToolStripMenuItem, tssInventory1, categoriesDropItem, impExpDropItem, balancesToolStripMenuItem,
                tssTimeBilling1, tssTimeBilling3
            };

            // Maps each entitlement to the controls it governs. Many keys govern a single item,
            // while others cover a whole menu area; AccessToSetupDialog, for example, lists
            // twenty-one controls. The collection initializer calls Add for each pair, so reusing
            // a key that is already present throws ArgumentException when this method runs. That
            // exception occurs before UACImplementation is called, so no menu state has been
            // changed at that point. To extend an existing entitlement, add the control to its
            // existing array instead of writing a second entry with the same key.
            Dictionary<SystemEntitlementId, ICanForceDisabled[]> enabledEntitlements = new Dictionary<SystemEntitlementId, ICanForceDisabled[]>()
            {
                { SystemEntitlementId.AccessToReferralSource, new ICanForceDisabled[] { bASlinkToolStripMenuItem, tssAccounts3}},
                { SystemEntitlementId.AccessToSetupDialog, new ICanForceDisabled[] { linkedAccountsToolStripMenuItem, accountsBankingAccountsToolStripMenuItem, salesAccountsToolStripMenuItem, purchasesAccountsToolStripMenuItem, payrollAccountsToolStripMenuItem,
                profitSplitToolStripMenuItem, easySetupAssistantToolStripMenuItem, migrateCustomFormsToolStripMenuItem, balancesToolStripMenuItem, accountOpeningBalancesToolStripMenuItem, jobOpeningBalancesToolStripMenuItem, customerBalancesToolStripMenuItem,
                supplierBalancesToolStripMenuItem, companyInformationToolStripMenuItem, businessCalendarToolStripMenuItem, tssSetup1, exportCustomFormsToolStripMenuItem, importCustomFormsToolStripMenuItem, tssSetup2, tssSetup3,
                accountantDropItem}},
                { SystemEntitlementId.CreateInvoiceReceipts, new ICanForceDisabled[] { payBillsToolStripMenuItem }},
                { SystemEntitlementId.EditingCardFiles, new ICanForceDisabled[] { itemsToolStripMenuItem, customerToolStripMenuItem, suppliersToolStripMenuItem, employeeToolStripMenuItem, personalToolStripMenuItem, customLstsFldNamesDropItem, priceLevelsToolStripMenuItem }},
                { SystemEntitlementId.EditingItemCard, new ICanForceDisabled[] { autoBuildItemsToolStripMenuItem }},
                { SystemEntitlementId.EditPricingInfomation, new ICanForceDisabled[] { changeProductToolStripMenuItem }},
                { SystemEntitlementId.FinalizeStatementsAndSave, new ICanForceDisabled[] { createPersonalisedLettersToolStripMenuItem }},
                { SystemEntitlementId.ManageQtyAndPricesForLevels, new ICanForceDisabled[] { setItemPricesToolStripMenuItem }},
                { SystemEntitlementId.ModifyExistingPaySlips, new ICanForceDisabled[] { printPaySlipToolStripMenuItem }},
                { SystemEntitlementId.PrepareTimesheetInvoices, new ICanForceDisabled[] { prepareTimeBillingInvoiceToolStripMenuItem }},
                { SystemEntitlementId.PrintPaySlipsAndOvertimeAccrualSlips, new ICanForceDisabled[] { findTransactionsPayrollToolStripMenuItem, processPayrollToolStripMenuItem }},
                { SystemEntitlementId.UsingBankingWindows, new ICanForceDisabled[] { commandCentreBankingToolStripMenuItem, findTransactionsBankingToolStripMenuItem, prepareElectronicPaymentsToolStripMenuItem, toDoListBankingToolStripMenuItem,
                bankingToolStripMenuItem, tssBanking4}},
                { SystemEntitlementId.UsingBankTransferWindows, new ICanForceDisabled[] { transferMoneyToolStripMenuItem }},
                { SystemEntitlementId.UsingCustomerPaymentsWindow, new ICanForceDisabled[] { printReceiptsBankingToolStripMenuItem , printReceiptsToolStripMenuItem }},
                { SystemEntitlementId.UsingBankSpendMoneyWindows, new ICanForceDisabled[] { spendMoneyToolStripMenuItem }},
                { SystemEntitlementId.UsingPayrollPrintChequeManager, new ICanForceDisabled[] { printPaychequesToolStripMenuItem, tssPayroll1 } },
                { SystemEntitlementId.CategoriesDropItem, new ICanForceDisabled[] { categoriesDropItem } },
                { SystemEntitlementId.UsingPayLiabilitiesWindows, new ICanForceDisabled[] { payLiabilitiesToolStripMenuItem }},
                { SystemEntitlementId.UsingPurchasesWindows, new ICanForceDisabled[] { findTransactionsPurchasesToolStripMenuItem, prepareElectronicPaymentsPurchasesToolStripMenuItem, printChequesPurchasesToolStripMenuItem, toDoListPurchasesToolStripMenuItem, salesPurchasesInformationPurchasesToolStripMenuItem,
                tssPurchases4, tssPurchases2, commandCentrePurchasesToolStripMenuItem, purchasesToolStripMenuItem } },
                { SystemEntitlementId.AccessActivityWindows, new ICanForceDisabled[] { enterActivitySlipToolStripMenuItem, activityLogToolStripMenuItem }},
                { SystemEntitlementId.UsingReconciliationAccounts, new ICanForceDisabled[] { reconciliationAccountsToolStripMenuItem } },
                { SystemEntitlementId.UsingCustomisedFormsWindow, new ICanForceDisabled[] { customiseFormsToolStripMenuItem } },
                { SystemEntitlementId.UsingPrintWindows, new ICanForceDisabled[] { printChequesToolStripMenuItem } },
                { SystemEntitlementId.AccessGeneralPayrollInfoDialog, new ICanForceDisabled[] { generalPayrollInfoToolStripMenuItem } },
                { SystemEntitlementId.PrintStatementInformationWindows, new ICanForceDisabled[] { printOrEmailStatementsToolStripMenuItem } },
                { SystemEntitlementId.AccessLocationListWindow, new ICanForceDisabled[] { locationsListToolStripMenuItem, locationsDropItem } },
                { SystemEntitlementId.AccessTaxCodesWindow, new ICanForceDisabled[] { tssLists1, taxCodesDropItem } },
                { SystemEntitlementId.AccessToDataAuditorWindow, new ICanForceDisabled[] { companyDataAuditorToolStripMenuItem } },
                { SystemEntitlementId.AccessToDoListWindow, new ICanForceDisabled[] { toDoListCardFileToolStripMenuItem } },
                { SystemEntitlementId.UsingInventoryWindows, new ICanForceDisabled[] { commandCentreInventoryToolStripMenuItem, findTransactionsInventoryToolStripMenuItem, toDoListInventoryToolStripMenuItem, inventoryToolStripMenuItem, tssInventory3, tssInventory1 } },
                { SystemEntitlementId.AdjustInventoryCountWindow, new ICanForceDisabled[] { countInventoryToolStripMenuItem } },
                { SystemEntitlementId.AccessItemRegisterWindow, new ICanForceDisabled[] { itemsRegisterToolStripMenuItem } },
                { SystemEntitlementId.AccessOtherInfoWindow, new ICanForceDisabled[] { settleReturnsCreditsToolStripMenuItem } },
                { SystemEntitlementId.AccessTransactionJournals, new ICanForceDisabled[] { transactionJournalAccountsToolStripMenuItem, transactionJournalBankingToolStripMenuItem, transactionJournalToolStripMenuItem, transactionJournalPayrollToolStripMenuItem,
                transactionJournalPurchasesToolStripMenuItem, transactionJournalSalesToolStripMenuItem, transactionJournalTimeBillingToolStripMenuItem} },
                { SystemEntitlementId.AccessIdentifiersWindow, new ICanForceDisabled[] { identifiersToolStripMenuItem, identifiersDropItem } },
                { SystemEntitlementId.AccessReceivePaymentsWindow, new ICanForceDisabled[] { receivePaymentsToolStripMenuItem } },
                { SystemEntitlementId.UsingEnterTimesheets, new ICanForceDisabled[] { enterTimesheetPayrollToolStripMenuItem, enterTimesheetToolStripMenuItem } },
                { SystemEntitlementId.AccessEmployeeClassificationsDropItem, new ICanForceDisabled[] { empClassificationsDropItem } },
                { SystemEntitlementId.AccessToBuildItemsWindow, new ICanForceDisabled[] { buildItemsToolStripMenuItem } },
                { SystemEntitlementId.AccessPrintRemittanceAdvices, new ICanForceDisabled[] { printOrEmailRemittanceAdvicestoolStripMenuItem, printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem } },
                { SystemEntitlementId.AccessReceiveItemsWindow, new ICanForceDisabled[] { receiveItemsToolStripMenuItem , enterBillsToolStripMenuItem} },
                { SystemEntitlementId.AdjustInventory, new ICanForceDisabled[] { adjustInventoryToolStripMenuItem } },
                { SystemEntitlementId.AccessRestoreDropItem, new ICanForceDisabled [] { restoreDropItem } },
                { SystemEntitlementId.RecordJournalEntry, new ICanForceDisabled[] { recordJournalEntryToolStripMenuItem } },
                { SystemEntitlementId.AccessRegisterWindow, new ICanForceDisabled[] { bankingRegisterToolStripMenuItem } },
                { SystemEntitlementId.AccessEnterInvoiceWindow, new ICanForceDisabled[] { enterInvoicesToolStripMenuItem } },
                { SystemEntitlementId.AccessAccountActualsWindow, new ICanForceDisabled[] { analyseAccountDetailToolStripMenuItem } },
                { SystemEntitlementId.PrepareGSTRoutine, new ICanForceDisabled[] { prepareGSTReturnToolStripMenuItem, tssAccounts5 } },
                { SystemEntitlementId.SendToAccountant, new ICanForceDisabled[] {sendToAccountantToolStripMenuItem, tssAccounts4, sendToVALNEVIKAccountantsOfficeToolStripMenuItem, sendToCeeDataDropItem} },
                { SystemEntitlementId.UsingTimeBillingWindows, new ICanForceDisabled[] { commandCentreTimeBillingToolStripMenuItem, findTransactionsTimeBillingToolStripMenuItem, toDoListTimeBillingToolStripMenuItem, timeBillingToolStripMenuItem, tssTimeBilling3,
                tssTimeBilling1 } },
                { SystemEntitlementId.UsingHistoricalInformationWindow, new ICanForceDisabled[] {  salesPurchasesInformationToolStripMenuItem, salesPurchDropItem, commentsToolStripMenuItem, shippingMethodsToolStripMenuItem, referralSourcesToolStripMenuItem,
                paymentMethodsToolStripMenuItem, salesInformationToolStripMenuItem } },
                { SystemEntitlementId.AccessCardFileWindow, new ICanForceDisabled[] { findTransactionsCardFileToolStripMenuItem } },
                { SystemEntitlementId.AccessItemsListWindow, new ICanForceDisabled[] { itemsListToolStripMenuItem, itemsDropItem } },
                { SystemEntitlementId.AccessSalesRegisterWindow, new ICanForceDisabled[] { salesRegisterToolStripMenuItem } },
                { SystemEntitlementId.UsingAccountWindows, new ICanForceDisabled[] { findTransactionsAccountsToolStripMenuItem} },
                { SystemEntitlementId.UsingPrintInvoiceWindow, new ICanForceDisabled[] {printOrEmailInvoicesToolStripMenuItem} },
                { SystemEntitlementId.AccessContactLogWindow, new ICanForceDisabled[] { contactLogToolStripMenuItem} },
                { SystemEntitlementId.AccessMoveItemsWindow, new ICanForceDisabled[] { moveItemsToolStripMenuItem} },
                { SystemEntitlementId.AccessAccountBalancesWindow, new ICanForceDisabled[] { analyseCustomerToolStripMenuItem} },
                { SystemEntitlementId.UsingBankFeedsWindows, new ICanForceDisabled[] { bankfeedsToolStripMenuItem, manageBankFeedsMenuItem} },
                { SystemEntitlementId.CloseFinancialYear, new ICanForceDisabled[] { closeFinancialYearMenuItem } },
                { SystemEntitlementId.AllowReallocationOfReturnsOrDebitMemos, new ICanForceDisabled[] { settleReturnsDebitsToolStripMenuItem} },
                { SystemEntitlementId.UseCurrencyList, new ICanForceDisabled[] { tssLists4, mniCurrencies } },
                { SystemEntitlementId.EditingJobs, new ICanForceDisabled[] { jobsDropItem } },
                { SystemEntitlementId.PrintPaymentSummries, new ICanForceDisabled[] { printPaymentSummariesToolStripMenuItem} },
                { SystemEntitlementId.PrintMailingLabels, new ICanForceDisabled[] { printMailingLabelsToolStripMenuItem} },
                { SystemEntitlementId.EditingSuperannuationFunds, new ICanForceDisabled[] { superannuationFundsDropItem} },
                { SystemEntitlementId.EditingRecurringTransactions, new ICanForceDisabled[] { recurTransDropItem} },
                { SystemEntitlementId.EditImportStationeries, new ICanForceDisabled[] { impExpDropItem} },
                { SystemEntitlementId.RollBackFinancialYear, new ICanForceDisabled[] { rollBackAFinancialYearMenuItem } },
                { SystemEntitlementId.UsingPayrollWindows, new ICanForceDisabled[] { commandCentrePayrollToolStripMenuItem, prepareElectronicPaymentsPayrollToolStripMenuItem, toDoListPayrollToolStripMenuItem, payrollToolStripMenuItem, tssPayroll4,
                tssPayroll2} },
                { SystemEntitlementId.AccessBackupDropItem, new ICanForceDisabled[] { backupDropItem } },
                { SystemEntitlementId.AccessActivityListWindow, new ICanForceDisabled[] { activitiesDropItem, activitiesListToolStripMenuItem} },
                { SystemEntitlementId.AccessPayrollCategoriesDropItem, new ICanForceDisabled[] { payrollCategoriesToolStripMenuItem,tssLists2, payrollCategoriesDropItem } },
                { SystemEntitlementId.AnalyseAccountDetail, new ICanForceDisabled[] { analyseSupplierToolStripMenuItem} },
                { SystemEntitlementId.PrepareElectronicFundsTransferRoutine, new ICanForceDisabled[] { prepareBankDeposittoolStripMenuItem} },
                { SystemEntitlementId.AnalyseEmployeeShift, new ICanForceDisabled[] { analyseProfitabilityDetailsToolStripMenuItem} },
                { SystemEntitlementId.UsingSalesWindows, new ICanForceDisabled[] { findTransactionsSalesToolStripMenuItem, toDoListSalesToolStripMenuItem, tssSales4, tssSales2, commandCentreSalesToolStripMenuItem, salesToolStripMenuItem} },
                { SystemEntitlementId.PurchasesRegister, new ICanForceDisabled[] { purchasesRegisterToolStripMenuItem} },
                { SystemEntitlementId.SaveAndExitWindow, new ICanForceDisabled[] { preferencesToolStripMenuItem} },
                { SystemEntitlementId.UsingTimeStampRestriction, new ICanForceDisabled[] { customListsCardFileToolStripMenuItem, customListsToolStripMenuItem,customLstsDropItem, itemsToolStripMenuItem1, customersToolStripMenuItem, suppliersToolStripMenuItem1,
                employeesToolStripMenuItem, personalToolStripMenuItem1} },
                { SystemEntitlementId.AccessReceiveMoney, new ICanForceDisabled[] { receiveMoneyToolStripMenuItem} },
                { SystemEntitlementId.AccessCommandCentre, new ICanForceDisabled[] { commandCentreAccountsToolStripMenuItem, toDoListAccountsToolStripMenuItem, accountsToolStripMenuItem, tssAccounts6, tssAccounts2} },
                { SystemEntitlementId.InTrayAccess, new ICanForceDisabled[] { InTrayPurchaseToolStripMenuItem, InTraySpendMoneyToolStripMenuItem } },
                { SystemEntitlementId.UsingSuperannuationCalculatorWindow, new ICanForceDisabled[] { paySuperannuationToolStripMenuItem, managePaymentsToolStripMenuItem} },
                { SystemEntitlementId.PrintPurchasesOrders, new ICanForceDisabled[] { printOrEmailPurchaseOrdersToolStripMenuItem, tssPurchases1} },
                { SystemEntitlementId.AccessAccountListWindow, new ICanForceDisabled[] { accountsListToolStripMenuItem, accountsDropItem} },
                { SystemEntitlementId.ReportingAccess, new ICanForceDisabled[] { indexToReportsToolStripMenuItem, reportsMenuStrip } }
            };

            // HasUACEntitlement is passed as a method-group delegate. This lets UACImplementation
            // query entitlements as it needs them instead of receiving precomputed flags, and each
            // query re-reads the current user. The disable pass completes before the hidden pass
            // below is set up, so the two passes work on separate tables and separate control
            // interfaces. A control listed in both would be handled by both calls.
            UACImplementation.ApplyDisableAndEnable(enabledItems, enabledEntitlements, HasUACEntitlement);

            // Controls in this array are hidden rather than greyed out. The element type is
            // ICanForceHidden, so a control must implement that interface to appear here. This
            // array holds two entries, one from the status strip and one from the menus.
            var hiddenItems = new ICanForceHidden[]
            {
                statusUsersStripItem, UsersToolStripMenuItem
            };

            // Both users-list controls sit under the single AccessUsersListWindow key, so one
            // entitlement check governs the status-strip item and the menu item together. Like the
            // dictionary above, this initializer throws ArgumentException on a repeated key.
            Dictionary<SystemEntitlementId, ICanForceHidden[]> hiddenEntitlements = new Dictionary<SystemEntitlementId, ICanForceHidden[]>
            {
                { SystemEntitlementId.AccessUsersListWindow, new ICanForceHidden[] { UsersToolStripMenuItem , statusUsersStripItem}}
            };

            // Has the same call shape as the disable pass, using the hidden tables instead.
            // HasUACEntitlement again supplies the answers, so the same user lookup and the same
            // null-user rule apply here.
            UACImplementation.ApplyHiddenAndVisible(hiddenItems, hiddenEntitlements, HasUACEntitlement);

            // Leaves the form enabled whatever its state was on entry to the method. The
            // comparison means the Enabled setter runs only when the form is currently disabled.
            if (Enabled == false)
                Enabled = true;
        }

        /// <summary>
        /// Predicate used by both UACImplementation calls above. It is protected, so derived forms
        /// can call it too. It returns true only when a user is signed in and that user's
        /// HasEntitlement result for the given id is non-zero.
        /// </summary>
        protected bool HasUACEntitlement(SystemEntitlementId entitlement)
        {
            // ActiveCompanyFile is dereferenced directly, so a company file must be active before
            // this runs. Only CurrentUser is checked for null.
            var user = UIViewPresenter.ActiveCompanyFile.CurrentUser;
            // With no signed-in user, every entitlement is refused, so each governed control is
            // treated as not entitled. The && short-circuits, so HasEntitlement is never called on
            // a null user. Its result is compared with zero, so any non-zero value counts as
            // granted. For example, a return of 0 gives false, while a return of 1 or any other
            // non-zero value gives true.
            return user != null && user.HasEntitlement(entitlement) != 0;
        }

        /// <summary>
        /// Tests several entitlements in one call. Because the parameter is params, callers can
        /// write HasAnyEntitlement(a, b) and the compiler packs the arguments into an array. A call
        /// with no arguments passes an empty array, not null.
        /// </summary>
        protected bool HasAnyEntitlement(params SystemEntitlementId[] entitlements)
        {
            // Uses the same lookup as HasUACEntitlement, so the same active-company-file
            // precondition applies.
            var user = UIViewPresenter.ActiveCompanyFile.CurrentUser;
            // Returns false without consulting any user object when nobody is signed in. Otherwise
            // the user's own HasAnyEntitlement decides the result, including how an empty array is
            // treated. The entitlements array is passed on unchanged.
            return user != null && user.HasAnyEntitlement(entitlements);
        }
    }
}
