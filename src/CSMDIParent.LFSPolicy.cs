/*
 * Decides, for the company file that is open, which of the form's ICanForceHidden elements get
 * ForceHidden set to true and which get it set to false. ApplyLFSPolicy reads the product code and
 * the compliance region from UIViewPresenter.ActiveCompanyFile.ProductProfile. It starts from a
 * fixed set of elements marked visible and lets exactly one product-and-region branch move
 * elements from that set into a hide set. After the branch it writes ForceHidden on every element
 * of both sets, so each call rebuilds the whole state from scratch instead of adjusting the
 * previous one. The method uses only locals, so its result depends only on the profile read at
 * call time and on the element lists written into its code.
 */
#region

using System.Collections.Generic;
using System.Windows.Forms;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;

#endregion

namespace VALNEVIK.Huxley.Application
{
    /// <summary>
    /// MDI Parent form.
    /// </summary>
    public partial class CSMDIParent : Form, IParentForm
    {
        
        #region Local Privates

        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the ForceHidden writes in
        /// the two loops at the end. The chain UIViewPresenter.ActiveCompanyFile.ProductProfile
        /// must be non-null when it runs. A null anywhere in that chain throws
        /// NullReferenceException at the outer switch, before any element is written, so every
        /// element keeps the ForceHidden value it had before. Both sets are built fresh on each
        /// call. Running it twice for the same profile therefore gives the same result, and running
        /// it after another file is opened replaces the earlier file's choices for each element it
        /// touches.
        /// </summary>
        private void ApplyLFSPolicy()
        {

            // Starts empty and is filled only by the Add calls in the branch that matches. Because
            // it is a HashSet, an element added more than once is kept once, and the false that a
            // repeated Add returns is ignored. When no branch matches, this set stays empty and
            // the first loop at the end does nothing, so no element is hidden by that call.
            HashSet<ICanForceHidden> shouldHide = new HashSet<ICanForceHidden>();
            // Every element that any branch may hide must start in this set. Nothing else ever
            // sets ForceHidden back to false. An element hidden for one file but missing from this
            // list would stay hidden after a file that does not hide it is opened. Controls not
            // listed here and never added to shouldHide are never touched by this method.
            HashSet<ICanForceHidden> shouldBeVisible = new HashSet<ICanForceHidden>
            {
                toDoListInventoryToolStripMenuItem, commandMenuStrip,
                closeFinancialYearMenuItem, sendToAccountantToolStripMenuItem,
                printChequesPurchasesToolStripMenuItem,
                mPoweredServicesCentrePayrollToolStripMenuItem,
                activitiesListToolStripMenuItem,
                prepareTimeBillingInvoiceToolStripMenuItem,
                rollBackAFinancialYearMenuItem, accountantDropItem,
                profitSplitToolStripMenuItem,
                mPoweredServicesCentreTimeBillingToolStripMenuItem, tssAccounts3,
                sendToVALNEVIKAccountantsOfficeToolStripMenuItem,
                toDoListCardFileToolStripMenuItem, timeBillingToolStripMenuItem,
                importCustomFormsToolStripMenuItem, tssPayroll4,
                toDoListSalesToolStripMenuItem, tssPayroll1,
                analyseCashToolStripMenuItem, tssPayroll3,
                tssPayroll2, findTransactionsAccountsToolStripMenuItem,
                salesInformationToolStripMenuItem,
                generalPayrollInfoToolStripMenuItem, InTraySpendMoneyToolStripMenuItem,
                customLstsFldNamesDropItem, salesPurchasesInformationToolStripMenuItem,
                employeesToolStripMenuItem, findTransactionsPayrollToolStripMenuItem,
                exportCustomFormsToolStripMenuItem, suppliersToolStripMenuItem1,
                printMailingLabelsToolStripMenuItem,
                transactionJournalPurchasesToolStripMenuItem,
                printOrEmailStatementsToolStripMenuItem, preferencesToolStripMenuItem,
                findTransactionsPurchasesToolStripMenuItem,
                salesPurchasesInformationPurchasesToolStripMenuItem,
                transferMoneyToolStripMenuItem, toolsMenuStrip,
                tssPurchases1, createPersonalisedLettersToolStripMenuItem,
                tssPurchases2, tssPurchases3,
                toDoListTimeBillingToolStripMenuItem, tssPurchases4,
                tssCardFile3, tssAccounts1,
                priceLevelsToolStripMenuItem, payBillsToolStripMenuItem,
                tssSetup2, tssSetup3,
                recordJournalEntryToolStripMenuItem, tssSetup1,
                payrollCategoriesDropItem, accountsDropItem,
                printPaymentSummariesToolStripMenuItem, purchasesRegisterToolStripMenuItem,
                customListsToolStripMenuItem, migrateCustomFormsToolStripMenuItem,
                businessCalendarToolStripMenuItem,
                commandCentreInventoryToolStripMenuItem,
                jobsDropItem, customLstsDropItem,
                prepareElectronicPaymentsPurchasesToolStripMenuItem,
                processPayrollToolStripMenuItem, payrollCategoriesToolStripMenuItem,
                findTransactionsSalesToolStripMenuItem, supplierBalancesToolStripMenuItem,
                findTransactionsBankingToolStripMenuItem,
                mPoweredServicesCentreInventoryToolStripMenuItem, moveItemsToolStripMenuItem,
                customerToolStripMenuItem, editMenuStrip,
                reconciliationAccountsToolStripMenuItem,
                transactionJournalTimeBillingToolStripMenuItem, salesToolStripMenuItem,
                transactionJournalSalesToolStripMenuItem, settleReturnsDebitsToolStripMenuItem,
                activitiesDropItem, backupDropItem,
                commandCentrePurchasesToolStripMenuItem, countInventoryToolStripMenuItem,
                jobOpeningBalancesToolStripMenuItem,
                mPoweredServicesCentreBankingToolStripMenuItem,
                printReceiptsBankingToolStripMenuItem,
                mPoweredServicesCentreCardFileToolStripMenuItem, sendToCeeDataDropItem,
                analyseSummaryToolStripMenuItem, purchasesAccountsToolStripMenuItem,
                tssCardFile1, itemsDropItem,
                toDoListAccountsToolStripMenuItem, receiveItemsToolStripMenuItem,
                prepareGSTReturnToolStripMenuItem, itemsToolStripMenuItem,
                commandCentreBankingToolStripMenuItem, spendMoneyToolStripMenuItem,
                enterTimesheetPayrollToolStripMenuItem, tssAccounts6,
                recurTransDropItem, easySetupAssistantToolStripMenuItem,
                taxCodesDropItem, identifiersDropItem,
                statusUsersStripItem, customersToolStripMenuItem,
                salesRegisterToolStripMenuItem, autoBuildItemsToolStripMenuItem,
                prepareElectronicPaymentsToolStripMenuItem,
                empClassificationsDropItem, setItemPricesToolStripMenuItem,
                findTransactionsCardFileToolStripMenuItem, referralSourcesToolStripMenuItem,
                bankfeedsToolStripMenuItem, itemsListToolStripMenuItem,
                mniCurrencies, accountOpeningBalancesToolStripMenuItem,
                enterBillsToolStripMenuItem, commandCentreSalesToolStripMenuItem,
                identifiersToolStripMenuItem, toDoListPurchasesToolStripMenuItem,
                buildItemsToolStripMenuItem, bankingToolStripMenuItem,
                locationsDropItem, tssAccounts2,
                payrollAccountsToolStripMenuItem, analyseAccountDetailToolStripMenuItem,
                contactLogToolStripMenuItem, commandCentrePayrollToolStripMenuItem,
                printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem, commentsToolStripMenuItem,
                transactionJournalBankingToolStripMenuItem,
                printOrEmailRemittanceAdvicestoolStripMenuItem, employeeToolStripMenuItem,
                transactionJournalToolStripMenuItem, restoreDropItem,
                payLiabilitiesToolStripMenuItem, reportsMenuStrip,
                mPoweredServicesCentreSalesToolStripMenuItem, personalToolStripMenuItem1,
                shippingMethodsToolStripMenuItem, mPoweredServicesCentreAccountsToolStripMenuItem,
                tssAccounts4, prepareBankDeposittoolStripMenuItem,
                commandCentreTimeBillingToolStripMenuItem, enterInvoicesToolStripMenuItem,
                analyseProfitabilityDetailsToolStripMenuItem, UsersToolStripMenuItem,
                cardsDropItem, itemsRegisterToolStripMenuItem,
                manageBankFeedsMenuItem, indexToReportsToolStripMenuItem,
                printPaychequesToolStripMenuItem, tssLists4, tssLists3,
                transactionJournalPayrollToolStripMenuItem,
                superannuationFundsDropItem, tssLists2,
                tssLists1, prepareElectronicPaymentsPayrollToolStripMenuItem,
                printChequesToolStripMenuItem, findTransactionsInventoryToolStripMenuItem,
                tssCardFile2, changeProductToolStripMenuItem,
                accountsToolStripMenuItem, analyseSalesToolStripMenuItem,
                toDoListPayrollToolStripMenuItem, cardsListToolStripMenuItem,
                personalToolStripMenuItem, activityLogToolStripMenuItem,
                analyseCustomerToolStripMenuItem, customiseFormsToolStripMenuItem,
                managePaymentsToolStripMenuItem, purchasesToolStripMenuItem,
                findTransactionsTimeBillingToolStripMenuItem, printPaySlipToolStripMenuItem,
                customerBalancesToolStripMenuItem, salesPurchDropItem,
                adjustInventoryToolStripMenuItem, tssAccounts5,
                enterTimesheetToolStripMenuItem, salesAccountsToolStripMenuItem,
                commandCentreAccountsToolStripMenuItem, bASlinkToolStripMenuItem,
                suppliersToolStripMenuItem, mPoweredServicesCentrePurchasesToolStripMenuIte,
                tssBanking4, tssBanking2, tssBanking3,
                tssBanking1, receiveMoneyToolStripMenuItem,
                itemsToolStripMenuItem1, paySuperannuationToolStripMenuItem,
                tssSales4, listsMenuStrip, tssSales2, tssSales3,
                tssSales1, printReceiptsToolStripMenuItem,
                enterActivitySlipToolStripMenuItem, transactionJournalAccountsToolStripMenuItem,
                linkedAccountsToolStripMenuItem, bankingRegisterToolStripMenuItem,
                payrollToolStripMenuItem, InTrayPurchaseToolStripMenuItem,
                reportBatchesToolStripMenuItem, settleReturnsCreditsToolStripMenuItem,
                locationsListToolStripMenuItem, customListsCardFileToolStripMenuItem,
                paymentMethodsToolStripMenuItem, printOrEmailInvoicesToolStripMenuItem,
                inventoryToolStripMenuItem, printOrEmailPurchaseOrdersToolStripMenuItem,
                companyDataAuditorToolStripMenuItem, receivePaymentsToolStripMenuItem,
                analyseSupplierToolStripMenuItem, accountsListToolStripMenuItem,
                tssInventory3, toDoListBankingToolStripMenuItem, tssInventory2,
                companyInformationToolStripMenuItem, accountsBankingAccountsToolStripMenuItem,
                tssInventory1, categoriesDropItem, impExpDropItem,
                balancesToolStripMenuItem, tssTimeBilling1, tssTimeBilling3,
                tssTimeBilling2
            };
            // Outer choice: the product code, compared against four enum constants. Any other
            // value falls into default, where nothing is moved between the sets. Worked example:
            // for such a file shouldHide stays empty, and every element in the shouldBeVisible
            // initializer ends with ForceHidden false. That includes toolsMenuStrip and the
            // mPoweredServicesCentre entries, which every AU and NZ branch below hides.
            switch (UIViewPresenter.ActiveCompanyFile.ProductProfile.ProductCode)
            {
                // HuxleyContractor makes the fewest Add/Remove pairs of the four products: 20 for
                // AU and 46 for NZ. HuxleyAccrual makes 24 and 50, HuxleyCashBasis 62 for each
                // region, and HuxleyEnterprise 106 for each region. Each product's list for a
                // region contains the previous product's list for that region, with the single
                // exception noted at the Enterprise case.
                case ProductCode.HuxleyContractor:
                    // Inner choice: the compliance region. It is read again through the same
                    // property chain rather than from a saved local, so each getter on the chain
                    // runs a second time here. Only AU and NZ have cases. Any other region reaches
                    // default and, for this call, the file is treated like an unknown product,
                    // with nothing hidden.
                    switch (UIViewPresenter.ActiveCompanyFile.ProductProfile.ComplianceRegion)
                    {
                        // AU Contractor: 20 Add/Remove pairs. Each element goes into shouldHide
                        // and is taken out of shouldBeVisible on the very next statement, which
                        // keeps the two sets disjoint. Without the Remove an element would sit in
                        // both sets. The visible loop runs second, so that element would end with
                        // ForceHidden false even though this branch lists it for hiding.
                        case ComplianceRegion.AU:
                            // tssLists4 is hidden by all eight region branches. Together with the
                            // group of 16 that closes each branch, it makes 17 elements that are
                            // hidden for every AU or NZ file of the four known products.
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            // prepareGSTReturnToolStripMenuItem and tssAccounts5 are hidden by
                            // each of the four AU branches and by none of the NZ ones; the NZ
                            // branches hide bASlinkToolStripMenuItem and tssAccounts3 instead.
                            // Worked example: a Contractor AU file leaves bASlinkToolStripMenuItem
                            // in shouldBeVisible, so it gets false, while
                            // prepareGSTReturnToolStripMenuItem gets true. Opening a Contractor NZ
                            // file afterwards flips both, because both names are in the
                            // initializer.
                            shouldHide.Add(prepareGSTReturnToolStripMenuItem);
                            shouldBeVisible.Remove(prepareGSTReturnToolStripMenuItem);
                            shouldHide.Add(tssAccounts5);
                            shouldBeVisible.Remove(tssAccounts5);
                            // salesInformationToolStripMenuItem is hidden by the Contractor,
                            // Accrual and CashBasis branches of both regions but not by the
                            // Enterprise branches. Those hide
                            // salesPurchasesInformationToolStripMenuItem instead, an element the
                            // other three products leave visible.
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            // From here to the break come the 16 elements that close every one of
                            // the eight region branches, in the same relative order each time: the
                            // mPoweredServicesCentre entries, toolsMenuStrip, tssBanking3,
                            // tssCardFile2, tssInventory2, tssPayroll3, tssPurchases3, tssSales3
                            // and tssTimeBilling2. A change to this group has to be copied into
                            // all eight branches. A branch that misses it keeps showing the
                            // element for that product and region.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            // Each case section ends in break because C# does not let control fall
                            // through into the next section. This break leaves only the region
                            // switch; the break after the inner switch then leaves the product
                            // switch.
                            break;
                        // NZ Contractor: 46 pairs. It is the AU list with
                        // prepareGSTReturnToolStripMenuItem and tssAccounts5 swapped for
                        // bASlinkToolStripMenuItem and tssAccounts3, plus a group of 26 more. That
                        // group includes payrollToolStripMenuItem,
                        // processPayrollToolStripMenuItem, printPaySlipToolStripMenuItem and
                        // tssPayroll1, 2 and 4. Worked example: 20 − 2 + 2 + 26 = 46. A Contractor
                        // file hides that group of 26 only when its region is NZ.
                        case ComplianceRegion.NZ:
                            // payrollAccountsToolStripMenuItem and tssSetup3 open the group of 26.
                            // They also appear in the CashBasis and Enterprise AU branches, so
                            // among AU files only Contractor and Accrual files keep them visible.
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            // bASlinkToolStripMenuItem and tssAccounts3 take the place of the AU
                            // branch's GST pair. Every NZ branch lists them at this same point,
                            // right after tssSetup3, with elements in between only in the
                            // Enterprise branch.
                            shouldHide.Add(bASlinkToolStripMenuItem);
                            shouldBeVisible.Remove(bASlinkToolStripMenuItem);
                            shouldHide.Add(tssAccounts3);
                            shouldBeVisible.Remove(tssAccounts3);
                            // commandCentrePayrollToolStripMenuItem through tssPayroll2 form a run
                            // of six pairs that is repeated in six of the eight branches, every
                            // branch except Contractor AU and Accrual AU. An edit to one copy of
                            // the run has no effect on the other five.
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            // Here tssLists4 sits in the middle of the list rather than first, as
                            // in the AU branch. Position inside a branch makes no difference,
                            // because the sets are read only after the switch has finished. Moving
                            // a pair earlier or later in a branch changes nothing, as long as the
                            // Add and the Remove stay together.
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            // empClassificationsDropItem and the two timesheet entries after it
                            // belong to the group of 26. Like the rest of that group, they stay
                            // visible for AU Contractor and AU Accrual files and are hidden for
                            // every other AU or NZ combination.
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            // tssLists2 and payrollCategoriesDropItem, which follow it after one
                            // pair, are hidden by the same six branches as the payroll run above.
                            // So for AU Contractor and AU Accrual files tssLists2 is visible,
                            // while tssLists4 is hidden for those files as for all others.
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            // printPaySlipToolStripMenuItem, printPaychequesToolStripMenuItem,
                            // tssPayroll1 and printPaymentSummariesToolStripMenuItem are four more
                            // of the group of 26. tssPayroll3 is hidden by the shared closing
                            // group, so in the six branches that carry this group all four
                            // tssPayroll fields end hidden.
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            // salesInformationToolStripMenuItem is hidden here as in the AU
                            // branch. It is not part of the group of 26, so it counts toward the
                            // 20 pairs shared with AU, not toward the NZ additions.
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            // The shared closing group of 16 again. With it this branch reaches
                            // its 46 pairs.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            break;
                        // A Contractor file whose region is neither AU nor NZ moves nothing. Every
                        // element in the initializer therefore gets ForceHidden false for that
                        // call, including the 17 elements that each AU and NZ branch hides.
                        default:
                            break;
                    }
                    // Leaves the product switch once the region switch has finished, so control
                    // goes straight to the two loops at the end.
                    break;
                // HuxleyAccrual hides everything HuxleyContractor hides for the same region, plus
                // mniCurrencies, locationsListToolStripMenuItem, locationsDropItem and
                // moveItemsToolStripMenuItem. Worked example: AU goes from 20 pairs to 24 and NZ
                // from 46 to 50.
                case ProductCode.HuxleyAccrual:
                    // The same region choice as for Contractor. The property chain is evaluated
                    // again, and a region other than AU or NZ again leaves both sets as the
                    // initializer built them.
                    switch (UIViewPresenter.ActiveCompanyFile.ProductProfile.ComplianceRegion)
                    {
                        // AU Accrual: 24 pairs. Compared with AU Contractor, this branch adds only
                        // the four elements that open it after tssLists4. The group of 26 is still
                        // left visible.
                        case ComplianceRegion.AU:
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            // This pair and the three after it separate Accrual from Contractor.
                            // The same four are hidden by every CashBasis and Enterprise branch as
                            // well, so among AU and NZ files only Contractor files show them.
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            // The AU-only pair again: prepareGSTReturnToolStripMenuItem here and
                            // tssAccounts5 next. The NZ Accrual branch below does not list them,
                            // so both are visible for NZ Accrual files.
                            shouldHide.Add(prepareGSTReturnToolStripMenuItem);
                            shouldBeVisible.Remove(prepareGSTReturnToolStripMenuItem);
                            shouldHide.Add(tssAccounts5);
                            shouldBeVisible.Remove(tssAccounts5);
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            // Start of the shared closing group of 16, unchanged from the
                            // Contractor branches. Adding an element here without adding it to the
                            // other seven copies changes behaviour for AU Accrual files only.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            // Ends the AU Accrual case. shouldHide now holds the 24 elements of
                            // this branch, and none of them is left in shouldBeVisible.
                            break;
                        // NZ Accrual: 50 pairs. It is NZ Contractor's 46 plus the four Accrual
                        // additions, so it contains the group of 26 and the bASlink/tssAccounts3
                        // pair, and not the GST pair.
                        case ComplianceRegion.NZ:
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            shouldHide.Add(bASlinkToolStripMenuItem);
                            shouldBeVisible.Remove(bASlinkToolStripMenuItem);
                            shouldHide.Add(tssAccounts3);
                            shouldBeVisible.Remove(tssAccounts3);
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            // In this branch the four Accrual additions are split up.
                            // mniCurrencies comes here, and the two locations elements and
                            // moveItemsToolStripMenuItem follow a few pairs later, after
                            // enterTimesheetToolStripMenuItem. The split makes no difference to
                            // the result.
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            // The rest of the group of 26 continues here, from
                            // findTransactionsPayrollToolStripMenuItem to
                            // transactionJournalPayrollToolStripMenuItem, in the same order as in
                            // NZ Contractor.
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            // Shared closing group of 16; with it the NZ Accrual branch reaches 50
                            // pairs.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            break;
                        // An Accrual file with an unlisted region hides nothing. The four Accrual
                        // additions are then visible too, since each of them is in the
                        // initializer.
                        default:
                            break;
                    }
                    break;
                // HuxleyCashBasis makes 62 pairs for each region. Compared with Accrual for the
                // same region, it also hides four activity elements, six time-billing elements,
                // prepareTimeBillingInvoiceToolStripMenuItem and
                // transactionJournalTimeBillingToolStripMenuItem. In AU it also hides the group of
                // 26 that AU Accrual leaves visible. Worked example: AU is 24 + 4 + 6 + 2 + 26 =
                // 62 and NZ is 50 + 4 + 6 + 2 = 62.
                case ProductCode.HuxleyCashBasis:
                    switch (UIViewPresenter.ActiveCompanyFile.ProductProfile.ComplianceRegion)
                    {
                        // AU CashBasis is the first AU branch to hide the group of 26. As a
                        // result, the AU and NZ CashBasis branches differ only by the swap of the
                        // GST pair for the bASlink/tssAccounts3 pair.
                        case ComplianceRegion.AU:
                            // activitiesDropItem and the three pairs after it
                            // (activitiesListToolStripMenuItem,
                            // enterActivitySlipToolStripMenuItem, activityLogToolStripMenuItem)
                            // are hidden only by the CashBasis and Enterprise branches. For
                            // Contractor and Accrual files they stay visible.
                            shouldHide.Add(activitiesDropItem);
                            shouldBeVisible.Remove(activitiesDropItem);
                            shouldHide.Add(activitiesListToolStripMenuItem);
                            shouldBeVisible.Remove(activitiesListToolStripMenuItem);
                            shouldHide.Add(enterActivitySlipToolStripMenuItem);
                            shouldBeVisible.Remove(enterActivitySlipToolStripMenuItem);
                            shouldHide.Add(activityLogToolStripMenuItem);
                            shouldBeVisible.Remove(activityLogToolStripMenuItem);
                            // payrollAccountsToolStripMenuItem and tssSetup3 start the group of 26
                            // here. Because this is an AU branch, no bASlinkToolStripMenuItem pair
                            // follows them, unlike the NZ branches.
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            // commandCentreTimeBillingToolStripMenuItem through tssTimeBilling1
                            // are six pairs that only CashBasis and Enterprise hide.
                            // tssTimeBilling2 is in the shared closing group, so for these two
                            // products all three tssTimeBilling fields end hidden.
                            shouldHide.Add(commandCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreTimeBillingToolStripMenuItem);
                            shouldHide.Add(findTransactionsTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsTimeBillingToolStripMenuItem);
                            shouldHide.Add(toDoListTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListTimeBillingToolStripMenuItem);
                            shouldHide.Add(timeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(timeBillingToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling3);
                            shouldBeVisible.Remove(tssTimeBilling3);
                            shouldHide.Add(tssTimeBilling1);
                            shouldBeVisible.Remove(tssTimeBilling1);
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            // mniCurrencies, and later the two locations elements and
                            // moveItemsToolStripMenuItem, carry over the Accrual additions. This
                            // is why CashBasis contains everything Accrual hides for the same
                            // region.
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            // The AU-only GST pair. It sits among the group of 26 rather than near
                            // the start as in Contractor and Accrual, which has no effect on the
                            // result.
                            shouldHide.Add(prepareGSTReturnToolStripMenuItem);
                            shouldBeVisible.Remove(prepareGSTReturnToolStripMenuItem);
                            shouldHide.Add(tssAccounts5);
                            shouldBeVisible.Remove(tssAccounts5);
                            // prepareTimeBillingInvoiceToolStripMenuItem is one of the two single
                            // elements, with transactionJournalTimeBillingToolStripMenuItem below,
                            // that CashBasis and Enterprise hide and Contractor and Accrual do
                            // not.
                            shouldHide.Add(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldBeVisible.Remove(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            // salesInformationToolStripMenuItem is hidden by this branch. The
                            // Enterprise branches do not list it, and it is the one element
                            // CashBasis hides that Enterprise leaves visible.
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            // transactionJournalTimeBillingToolStripMenuItem is hidden after
                            // transactionJournalPayrollToolStripMenuItem.
                            // transactionJournalToolStripMenuItem and
                            // transactionJournalPurchasesToolStripMenuItem are left visible here;
                            // only Enterprise hides them.
                            shouldHide.Add(transactionJournalTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalTimeBillingToolStripMenuItem);
                            // Shared closing group of 16; with it the AU CashBasis branch reaches
                            // 62 pairs.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            // Ends the AU CashBasis case. shouldHide now holds this branch's
                            // elements, including all four tssPayroll fields and all three
                            // tssTimeBilling fields.
                            break;
                        // NZ CashBasis: 62 pairs, the same count as AU. The lists differ only in
                        // that this one has bASlinkToolStripMenuItem and tssAccounts3 where AU has
                        // prepareGSTReturnToolStripMenuItem and tssAccounts5.
                        case ComplianceRegion.NZ:
                            shouldHide.Add(activitiesDropItem);
                            shouldBeVisible.Remove(activitiesDropItem);
                            shouldHide.Add(activitiesListToolStripMenuItem);
                            shouldBeVisible.Remove(activitiesListToolStripMenuItem);
                            shouldHide.Add(enterActivitySlipToolStripMenuItem);
                            shouldBeVisible.Remove(enterActivitySlipToolStripMenuItem);
                            shouldHide.Add(activityLogToolStripMenuItem);
                            shouldBeVisible.Remove(activityLogToolStripMenuItem);
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            // The NZ pair bASlinkToolStripMenuItem and tssAccounts3, at the same
                            // point after tssSetup3 as in the other NZ branches.
                            shouldHide.Add(bASlinkToolStripMenuItem);
                            shouldBeVisible.Remove(bASlinkToolStripMenuItem);
                            shouldHide.Add(tssAccounts3);
                            shouldBeVisible.Remove(tssAccounts3);
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            // The six time-billing pairs, identical to the AU CashBasis branch.
                            // Changing one copy without the other would make AU and NZ CashBasis
                            // files show different time-billing entries.
                            shouldHide.Add(commandCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreTimeBillingToolStripMenuItem);
                            shouldHide.Add(findTransactionsTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsTimeBillingToolStripMenuItem);
                            shouldHide.Add(toDoListTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListTimeBillingToolStripMenuItem);
                            shouldHide.Add(timeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(timeBillingToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling3);
                            shouldBeVisible.Remove(tssTimeBilling3);
                            shouldHide.Add(tssTimeBilling1);
                            shouldBeVisible.Remove(tssTimeBilling1);
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            // prepareTimeBillingInvoiceToolStripMenuItem follows
                            // managePaymentsToolStripMenuItem directly here. The AU branch has the
                            // GST pair between them, and that pair is the part of the list that
                            // differs.
                            shouldHide.Add(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldBeVisible.Remove(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            shouldHide.Add(salesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesInformationToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            shouldHide.Add(transactionJournalTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalTimeBillingToolStripMenuItem);
                            // Shared closing group of 16; with it the NZ CashBasis branch reaches
                            // 62 pairs.
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            break;
                        // A CashBasis file with an unlisted region hides nothing, not even the
                        // activity and time-billing elements hidden in both the AU and NZ
                        // CashBasis branches.
                        default:
                            break;
                    }
                    // Leaves the product switch after the CashBasis region choice.
                    break;
                // HuxleyEnterprise makes 106 pairs for each region. It contains every element
                // CashBasis hides for the same region except salesInformationToolStripMenuItem,
                // and adds 45 more. Worked example: 62 − 1 + 45 = 106. The additions include
                // inventory, purchases, item, transaction-journal and analyse entries,
                // reportBatchesToolStripMenuItem and InTraySpendMoneyToolStripMenuItem.
                case ProductCode.HuxleyEnterprise:
                    switch (UIViewPresenter.ActiveCompanyFile.ProductProfile.ComplianceRegion)
                    {
                        // AU Enterprise: 106 pairs. Among AU files it hides the most elements and,
                        // like the other AU branches, includes the GST pair and not the bASlink
                        // pair.
                        case ComplianceRegion.AU:
                            shouldHide.Add(activitiesDropItem);
                            shouldBeVisible.Remove(activitiesDropItem);
                            shouldHide.Add(activitiesListToolStripMenuItem);
                            shouldBeVisible.Remove(activitiesListToolStripMenuItem);
                            shouldHide.Add(enterActivitySlipToolStripMenuItem);
                            shouldBeVisible.Remove(enterActivitySlipToolStripMenuItem);
                            shouldHide.Add(activityLogToolStripMenuItem);
                            shouldBeVisible.Remove(activityLogToolStripMenuItem);
                            // adjustInventoryToolStripMenuItem, purchasesAccountsToolStripMenuItem
                            // and supplierBalancesToolStripMenuItem, which is listed two pairs
                            // later, are three of the 45 Enterprise additions.
                            // payrollAccountsToolStripMenuItem, between them, is carried over from
                            // the group of 26.
                            shouldHide.Add(adjustInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(adjustInventoryToolStripMenuItem);
                            shouldHide.Add(purchasesAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesAccountsToolStripMenuItem);
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(supplierBalancesToolStripMenuItem);
                            shouldBeVisible.Remove(supplierBalancesToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            // autoBuildItemsToolStripMenuItem through tssInventory1 are inventory
                            // and item entries that only the Enterprise branches hide.
                            // tssInventory2 is in the shared closing group, so here all three
                            // tssInventory fields end hidden.
                            shouldHide.Add(autoBuildItemsToolStripMenuItem);
                            shouldBeVisible.Remove(autoBuildItemsToolStripMenuItem);
                            shouldHide.Add(buildItemsToolStripMenuItem);
                            shouldBeVisible.Remove(buildItemsToolStripMenuItem);
                            shouldHide.Add(analyseSupplierToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSupplierToolStripMenuItem);
                            shouldHide.Add(categoriesDropItem);
                            shouldBeVisible.Remove(categoriesDropItem);
                            shouldHide.Add(commandCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreInventoryToolStripMenuItem);
                            shouldHide.Add(findTransactionsInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsInventoryToolStripMenuItem);
                            shouldHide.Add(toDoListInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListInventoryToolStripMenuItem);
                            shouldHide.Add(inventoryToolStripMenuItem);
                            shouldBeVisible.Remove(inventoryToolStripMenuItem);
                            shouldHide.Add(tssInventory3);
                            shouldBeVisible.Remove(tssInventory3);
                            shouldHide.Add(tssInventory1);
                            shouldBeVisible.Remove(tssInventory1);
                            // The same payroll run of six pairs found in the five other branches
                            // that hide the group of 26.
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            // findTransactionsPurchasesToolStripMenuItem through
                            // purchasesToolStripMenuItem are nine purchases pairs hidden only by
                            // Enterprise. With tssPurchases1 further down and tssPurchases3 in the
                            // closing group, all four tssPurchases fields end hidden for
                            // Enterprise files.
                            shouldHide.Add(findTransactionsPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPurchasesToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPurchasesToolStripMenuItem);
                            shouldHide.Add(printChequesPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(printChequesPurchasesToolStripMenuItem);
                            shouldHide.Add(toDoListPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPurchasesToolStripMenuItem);
                            shouldHide.Add(salesPurchasesInformationPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(salesPurchasesInformationPurchasesToolStripMenuItem);
                            shouldHide.Add(tssPurchases4);
                            shouldBeVisible.Remove(tssPurchases4);
                            shouldHide.Add(tssPurchases2);
                            shouldBeVisible.Remove(tssPurchases2);
                            shouldHide.Add(commandCentrePurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePurchasesToolStripMenuItem);
                            shouldHide.Add(purchasesToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesToolStripMenuItem);
                            shouldHide.Add(commandCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreTimeBillingToolStripMenuItem);
                            shouldHide.Add(findTransactionsTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsTimeBillingToolStripMenuItem);
                            shouldHide.Add(toDoListTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListTimeBillingToolStripMenuItem);
                            shouldHide.Add(timeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(timeBillingToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling3);
                            shouldBeVisible.Remove(tssTimeBilling3);
                            shouldHide.Add(tssTimeBilling1);
                            shouldBeVisible.Remove(tssTimeBilling1);
                            // countInventoryToolStripMenuItem, and after the carried-over
                            // tssLists4 and mniCurrencies, customListsToolStripMenuItem and
                            // priceLevelsToolStripMenuItem, are further Enterprise additions.
                            // customListsCardFileToolStripMenuItem is a different field and is not
                            // hidden by any branch.
                            shouldHide.Add(countInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(countInventoryToolStripMenuItem);
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(customListsToolStripMenuItem);
                            shouldBeVisible.Remove(customListsToolStripMenuItem);
                            shouldHide.Add(priceLevelsToolStripMenuItem);
                            shouldBeVisible.Remove(priceLevelsToolStripMenuItem);
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            // itemsListToolStripMenuItem and itemsRegisterToolStripMenuItem are
                            // hidden only here and in NZ Enterprise. itemsToolStripMenuItem and
                            // itemsToolStripMenuItem1, also in the initializer, are not hidden by
                            // any branch.
                            shouldHide.Add(itemsListToolStripMenuItem);
                            shouldBeVisible.Remove(itemsListToolStripMenuItem);
                            shouldHide.Add(itemsRegisterToolStripMenuItem);
                            shouldBeVisible.Remove(itemsRegisterToolStripMenuItem);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            // payBillsToolStripMenuItem and InTrayPurchaseToolStripMenuItem are
                            // Enterprise additions. InTraySpendMoneyToolStripMenuItem is hidden
                            // separately at the end of the branch.
                            shouldHide.Add(payBillsToolStripMenuItem);
                            shouldBeVisible.Remove(payBillsToolStripMenuItem);
                            shouldHide.Add(InTrayPurchaseToolStripMenuItem);
                            shouldBeVisible.Remove(InTrayPurchaseToolStripMenuItem);
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            // The AU-only GST pair inside the Enterprise list. Leaving it out
                            // would make AU Enterprise show prepareGSTReturnToolStripMenuItem
                            // while the other three AU products hide it.
                            shouldHide.Add(prepareGSTReturnToolStripMenuItem);
                            shouldBeVisible.Remove(prepareGSTReturnToolStripMenuItem);
                            shouldHide.Add(tssAccounts5);
                            shouldBeVisible.Remove(tssAccounts5);
                            shouldHide.Add(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldBeVisible.Remove(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            // printOrEmailPurchaseOrdersToolStripMenuItem, tssPurchases1 and
                            // printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem are
                            // Enterprise additions.
                            // printOrEmailRemittanceAdvicestoolStripMenuItem, with a different
                            // spelling, is another field and stays visible.
                            shouldHide.Add(printOrEmailPurchaseOrdersToolStripMenuItem);
                            shouldBeVisible.Remove(printOrEmailPurchaseOrdersToolStripMenuItem);
                            shouldHide.Add(tssPurchases1);
                            shouldBeVisible.Remove(tssPurchases1);
                            shouldHide.Add(printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            // receiveItemsToolStripMenuItem through
                            // settleReturnsDebitsToolStripMenuItem are six Enterprise additions.
                            // settleReturnsCreditsToolStripMenuItem is in the initializer but no
                            // branch hides it.
                            shouldHide.Add(receiveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(receiveItemsToolStripMenuItem);
                            shouldHide.Add(enterBillsToolStripMenuItem);
                            shouldBeVisible.Remove(enterBillsToolStripMenuItem);
                            shouldHide.Add(purchasesRegisterToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesRegisterToolStripMenuItem);
                            // salesPurchasesInformationToolStripMenuItem is hidden here in place
                            // of salesInformationToolStripMenuItem, which Enterprise leaves
                            // visible. salesPurchasesInformationPurchasesToolStripMenuItem, listed
                            // earlier, is a separate field.
                            shouldHide.Add(salesPurchasesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesPurchasesInformationToolStripMenuItem);
                            shouldHide.Add(setItemPricesToolStripMenuItem);
                            shouldBeVisible.Remove(setItemPricesToolStripMenuItem);
                            shouldHide.Add(settleReturnsDebitsToolStripMenuItem);
                            shouldBeVisible.Remove(settleReturnsDebitsToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            // All four transaction journal entries named transactionJournal,
                            // Payroll, Purchases and TimeBilling are hidden here. The Sales,
                            // Banking and Accounts transaction journal entries stay visible for
                            // every product.
                            shouldHide.Add(transactionJournalToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalToolStripMenuItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            shouldHide.Add(transactionJournalPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPurchasesToolStripMenuItem);
                            shouldHide.Add(transactionJournalTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalTimeBillingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            // analyseSummaryToolStripMenuItem, analyseCashToolStripMenuItem and
                            // analyseSalesToolStripMenuItem are hidden only by Enterprise. They
                            // sit inside the shared closing group, between its second and third
                            // elements, which has no effect on the result.
                            shouldHide.Add(analyseSummaryToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSummaryToolStripMenuItem);
                            shouldHide.Add(analyseCashToolStripMenuItem);
                            shouldBeVisible.Remove(analyseCashToolStripMenuItem);
                            shouldHide.Add(analyseSalesToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSalesToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            // reportBatchesToolStripMenuItem and InTraySpendMoneyToolStripMenuItem
                            // come after the closing group and are hidden only by the two
                            // Enterprise branches.
                            shouldHide.Add(reportBatchesToolStripMenuItem);
                            shouldBeVisible.Remove(reportBatchesToolStripMenuItem);
                            shouldHide.Add(InTraySpendMoneyToolStripMenuItem);
                            shouldBeVisible.Remove(InTraySpendMoneyToolStripMenuItem);
                            // Ends the AU Enterprise case. shouldHide now holds this branch's 106
                            // pairs' elements, at most 106 of them, and shouldBeVisible has lost
                            // the same elements.
                            break;
                        // NZ Enterprise: 106 pairs. The list matches AU Enterprise except for the
                        // swap of prepareGSTReturnToolStripMenuItem and tssAccounts5 for
                        // bASlinkToolStripMenuItem and tssAccounts3.
                        case ComplianceRegion.NZ:
                            shouldHide.Add(activitiesDropItem);
                            shouldBeVisible.Remove(activitiesDropItem);
                            shouldHide.Add(activitiesListToolStripMenuItem);
                            shouldBeVisible.Remove(activitiesListToolStripMenuItem);
                            shouldHide.Add(enterActivitySlipToolStripMenuItem);
                            shouldBeVisible.Remove(enterActivitySlipToolStripMenuItem);
                            shouldHide.Add(activityLogToolStripMenuItem);
                            shouldBeVisible.Remove(activityLogToolStripMenuItem);
                            shouldHide.Add(adjustInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(adjustInventoryToolStripMenuItem);
                            shouldHide.Add(purchasesAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesAccountsToolStripMenuItem);
                            shouldHide.Add(payrollAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(payrollAccountsToolStripMenuItem);
                            shouldHide.Add(supplierBalancesToolStripMenuItem);
                            shouldBeVisible.Remove(supplierBalancesToolStripMenuItem);
                            shouldHide.Add(tssSetup3);
                            shouldBeVisible.Remove(tssSetup3);
                            shouldHide.Add(autoBuildItemsToolStripMenuItem);
                            shouldBeVisible.Remove(autoBuildItemsToolStripMenuItem);
                            // In this branch bASlinkToolStripMenuItem and tssAccounts3 come after
                            // autoBuildItemsToolStripMenuItem, not directly after tssSetup3. The
                            // order of pairs does not affect the result.
                            shouldHide.Add(bASlinkToolStripMenuItem);
                            shouldBeVisible.Remove(bASlinkToolStripMenuItem);
                            shouldHide.Add(tssAccounts3);
                            shouldBeVisible.Remove(tssAccounts3);
                            shouldHide.Add(buildItemsToolStripMenuItem);
                            shouldBeVisible.Remove(buildItemsToolStripMenuItem);
                            shouldHide.Add(analyseSupplierToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSupplierToolStripMenuItem);
                            shouldHide.Add(categoriesDropItem);
                            shouldBeVisible.Remove(categoriesDropItem);
                            shouldHide.Add(commandCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreInventoryToolStripMenuItem);
                            shouldHide.Add(findTransactionsInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsInventoryToolStripMenuItem);
                            shouldHide.Add(toDoListInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListInventoryToolStripMenuItem);
                            shouldHide.Add(inventoryToolStripMenuItem);
                            shouldBeVisible.Remove(inventoryToolStripMenuItem);
                            shouldHide.Add(tssInventory3);
                            shouldBeVisible.Remove(tssInventory3);
                            shouldHide.Add(tssInventory1);
                            shouldBeVisible.Remove(tssInventory1);
                            shouldHide.Add(commandCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePayrollToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPayrollToolStripMenuItem);
                            shouldHide.Add(toDoListPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPayrollToolStripMenuItem);
                            shouldHide.Add(payrollToolStripMenuItem);
                            shouldBeVisible.Remove(payrollToolStripMenuItem);
                            shouldHide.Add(tssPayroll4);
                            shouldBeVisible.Remove(tssPayroll4);
                            shouldHide.Add(tssPayroll2);
                            shouldBeVisible.Remove(tssPayroll2);
                            shouldHide.Add(findTransactionsPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPurchasesToolStripMenuItem);
                            shouldHide.Add(prepareElectronicPaymentsPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(prepareElectronicPaymentsPurchasesToolStripMenuItem);
                            shouldHide.Add(printChequesPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(printChequesPurchasesToolStripMenuItem);
                            shouldHide.Add(toDoListPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListPurchasesToolStripMenuItem);
                            shouldHide.Add(salesPurchasesInformationPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(salesPurchasesInformationPurchasesToolStripMenuItem);
                            shouldHide.Add(tssPurchases4);
                            shouldBeVisible.Remove(tssPurchases4);
                            shouldHide.Add(tssPurchases2);
                            shouldBeVisible.Remove(tssPurchases2);
                            shouldHide.Add(commandCentrePurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentrePurchasesToolStripMenuItem);
                            shouldHide.Add(purchasesToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesToolStripMenuItem);
                            shouldHide.Add(commandCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(commandCentreTimeBillingToolStripMenuItem);
                            shouldHide.Add(findTransactionsTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsTimeBillingToolStripMenuItem);
                            shouldHide.Add(toDoListTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(toDoListTimeBillingToolStripMenuItem);
                            shouldHide.Add(timeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(timeBillingToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling3);
                            shouldBeVisible.Remove(tssTimeBilling3);
                            shouldHide.Add(tssTimeBilling1);
                            shouldBeVisible.Remove(tssTimeBilling1);
                            shouldHide.Add(countInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(countInventoryToolStripMenuItem);
                            shouldHide.Add(tssLists4);
                            shouldBeVisible.Remove(tssLists4);
                            shouldHide.Add(mniCurrencies);
                            shouldBeVisible.Remove(mniCurrencies);
                            shouldHide.Add(customListsToolStripMenuItem);
                            shouldBeVisible.Remove(customListsToolStripMenuItem);
                            shouldHide.Add(priceLevelsToolStripMenuItem);
                            shouldBeVisible.Remove(priceLevelsToolStripMenuItem);
                            shouldHide.Add(empClassificationsDropItem);
                            shouldBeVisible.Remove(empClassificationsDropItem);
                            shouldHide.Add(enterTimesheetPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetPayrollToolStripMenuItem);
                            shouldHide.Add(enterTimesheetToolStripMenuItem);
                            shouldBeVisible.Remove(enterTimesheetToolStripMenuItem);
                            shouldHide.Add(itemsListToolStripMenuItem);
                            shouldBeVisible.Remove(itemsListToolStripMenuItem);
                            shouldHide.Add(itemsRegisterToolStripMenuItem);
                            shouldBeVisible.Remove(itemsRegisterToolStripMenuItem);
                            shouldHide.Add(locationsListToolStripMenuItem);
                            shouldBeVisible.Remove(locationsListToolStripMenuItem);
                            shouldHide.Add(locationsDropItem);
                            shouldBeVisible.Remove(locationsDropItem);
                            shouldHide.Add(moveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(moveItemsToolStripMenuItem);
                            shouldHide.Add(payBillsToolStripMenuItem);
                            shouldBeVisible.Remove(payBillsToolStripMenuItem);
                            shouldHide.Add(InTrayPurchaseToolStripMenuItem);
                            shouldBeVisible.Remove(InTrayPurchaseToolStripMenuItem);
                            shouldHide.Add(findTransactionsPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(findTransactionsPayrollToolStripMenuItem);
                            shouldHide.Add(processPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(processPayrollToolStripMenuItem);
                            shouldHide.Add(payLiabilitiesToolStripMenuItem);
                            shouldBeVisible.Remove(payLiabilitiesToolStripMenuItem);
                            shouldHide.Add(payrollCategoriesToolStripMenuItem);
                            shouldBeVisible.Remove(payrollCategoriesToolStripMenuItem);
                            shouldHide.Add(tssLists2);
                            shouldBeVisible.Remove(tssLists2);
                            shouldHide.Add(payrollCategoriesDropItem);
                            shouldBeVisible.Remove(payrollCategoriesDropItem);
                            shouldHide.Add(paySuperannuationToolStripMenuItem);
                            shouldBeVisible.Remove(paySuperannuationToolStripMenuItem);
                            shouldHide.Add(managePaymentsToolStripMenuItem);
                            shouldBeVisible.Remove(managePaymentsToolStripMenuItem);
                            // prepareTimeBillingInvoiceToolStripMenuItem follows
                            // managePaymentsToolStripMenuItem directly. This is where the AU
                            // Enterprise branch has its GST pair, which this NZ branch omits.
                            shouldHide.Add(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldBeVisible.Remove(prepareTimeBillingInvoiceToolStripMenuItem);
                            shouldHide.Add(printPaySlipToolStripMenuItem);
                            shouldBeVisible.Remove(printPaySlipToolStripMenuItem);
                            shouldHide.Add(printOrEmailPurchaseOrdersToolStripMenuItem);
                            shouldBeVisible.Remove(printOrEmailPurchaseOrdersToolStripMenuItem);
                            shouldHide.Add(tssPurchases1);
                            shouldBeVisible.Remove(tssPurchases1);
                            shouldHide.Add(printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(printOrEmailRemittanceAdvicesPurchasesToolStripMenuItem);
                            shouldHide.Add(printPaychequesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaychequesToolStripMenuItem);
                            shouldHide.Add(tssPayroll1);
                            shouldBeVisible.Remove(tssPayroll1);
                            shouldHide.Add(printPaymentSummariesToolStripMenuItem);
                            shouldBeVisible.Remove(printPaymentSummariesToolStripMenuItem);
                            shouldHide.Add(receiveItemsToolStripMenuItem);
                            shouldBeVisible.Remove(receiveItemsToolStripMenuItem);
                            shouldHide.Add(enterBillsToolStripMenuItem);
                            shouldBeVisible.Remove(enterBillsToolStripMenuItem);
                            shouldHide.Add(purchasesRegisterToolStripMenuItem);
                            shouldBeVisible.Remove(purchasesRegisterToolStripMenuItem);
                            shouldHide.Add(salesPurchasesInformationToolStripMenuItem);
                            shouldBeVisible.Remove(salesPurchasesInformationToolStripMenuItem);
                            shouldHide.Add(setItemPricesToolStripMenuItem);
                            shouldBeVisible.Remove(setItemPricesToolStripMenuItem);
                            shouldHide.Add(settleReturnsDebitsToolStripMenuItem);
                            shouldBeVisible.Remove(settleReturnsDebitsToolStripMenuItem);
                            shouldHide.Add(generalPayrollInfoToolStripMenuItem);
                            shouldBeVisible.Remove(generalPayrollInfoToolStripMenuItem);
                            shouldHide.Add(superannuationFundsDropItem);
                            shouldBeVisible.Remove(superannuationFundsDropItem);
                            shouldHide.Add(transactionJournalToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalToolStripMenuItem);
                            shouldHide.Add(transactionJournalPayrollToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPayrollToolStripMenuItem);
                            shouldHide.Add(transactionJournalPurchasesToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalPurchasesToolStripMenuItem);
                            shouldHide.Add(transactionJournalTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(transactionJournalTimeBillingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreBankingToolStripMenuItem);
                            shouldHide.Add(mPoweredServicesCentrePayrollToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentrePayrollToolStripMenuItem);
                            // The three analyse pairs hidden only by Enterprise, placed inside the
                            // shared closing group as in the AU branch.
                            shouldHide.Add(analyseSummaryToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSummaryToolStripMenuItem);
                            shouldHide.Add(analyseCashToolStripMenuItem);
                            shouldBeVisible.Remove(analyseCashToolStripMenuItem);
                            shouldHide.Add(analyseSalesToolStripMenuItem);
                            shouldBeVisible.Remove(analyseSalesToolStripMenuItem);
                            shouldHide.Add(toolsMenuStrip);
                            shouldBeVisible.Remove(toolsMenuStrip);
                            shouldHide.Add(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreAccountsToolStripMenuItem);
                            shouldHide.Add(tssBanking3);
                            shouldBeVisible.Remove(tssBanking3);
                            shouldHide.Add(tssCardFile2);
                            shouldBeVisible.Remove(tssCardFile2);
                            shouldHide.Add(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreCardFileToolStripMenuItem);
                            shouldHide.Add(tssInventory2);
                            shouldBeVisible.Remove(tssInventory2);
                            shouldHide.Add(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreInventoryToolStripMenuItem);
                            shouldHide.Add(tssPayroll3);
                            shouldBeVisible.Remove(tssPayroll3);
                            shouldHide.Add(tssPurchases3);
                            shouldBeVisible.Remove(tssPurchases3);
                            shouldHide.Add(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldBeVisible.Remove(mPoweredServicesCentrePurchasesToolStripMenuIte);
                            shouldHide.Add(tssSales3);
                            shouldBeVisible.Remove(tssSales3);
                            shouldHide.Add(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreSalesToolStripMenuItem);
                            shouldHide.Add(tssTimeBilling2);
                            shouldBeVisible.Remove(tssTimeBilling2);
                            shouldHide.Add(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            shouldBeVisible.Remove(mPoweredServicesCentreTimeBillingToolStripMenuItem);
                            // The last two Enterprise-only pairs. With them the NZ Enterprise
                            // branch reaches 106 pairs.
                            shouldHide.Add(reportBatchesToolStripMenuItem);
                            shouldBeVisible.Remove(reportBatchesToolStripMenuItem);
                            shouldHide.Add(InTraySpendMoneyToolStripMenuItem);
                            shouldBeVisible.Remove(InTraySpendMoneyToolStripMenuItem);
                            break;
                        // An Enterprise file with an unlisted region hides nothing. All 106
                        // elements that either Enterprise region branch would hide get ForceHidden
                        // false, as long as each is in the initializer.
                        default:
                            break;
                    }
                    break;
                // Unknown product codes skip the region choice entirely, and both sets keep the
                // state they had before the switch.
                default:
                    break;
            }
            // Writes true to every element the chosen branch moved. The loop order over a HashSet
            // is not defined. Each element here has also been removed from shouldBeVisible, so the
            // second loop never writes false over these values.
            foreach (ICanForceHidden item in shouldHide)
                item.ForceHidden = true;
            // Writes false to every element still in the initializer's set. This includes elements
            // the previous call hid, so switching from, say, an Enterprise AU file to a Contractor
            // AU file un-hides the 86 elements that only Enterprise AU listed. Worked example: 106
            // − 20 = 86, counting only the elements named in the initializer.
            foreach (ICanForceHidden item in shouldBeVisible)
                item.ForceHidden = false;
        }
        #endregion
    }
}
