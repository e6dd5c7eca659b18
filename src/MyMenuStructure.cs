/*
 * Declares enums naming entries of the main menus and the command-centre windows. Each member
 * takes an implicit int value from 0 in declaration order. Separator members hold places in that
 * numbering like any other entry, and every enum is hidden from COM.
 */
using System;

namespace VALNEVIK.Huxley.Application
{
    #region Main Items Enums

    /// <summary>
    /// New is 0 and Exit is 17; default(FileMenu) is New, so an unset field reads as New.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FileMenu
    {
        New,
        Open,
        OpenLastCompany,
        CloseWindow,
        Print,
        Backup,
        Restore,
        VerifyCompanyFile,
        OptimiseCompanyFile,
        SyncCompanyFile,
        UploadCompanyFile,
		/// <summary>
		/// Inserting a member above here would shift ActiveWorkStations (11) and every later value
		/// up by one, changing any stored or compared numbers.
		/// </summary>
		ActiveWorkStations,
		StartANewYear,
        StartAPayrollYear,
        ImportData,
        ExportData,
        AccountantLink,
        Exit
    }

    /// <summary>
    /// Its values 0 to 2 are independent of FileMenu, where AccountantLink is 16.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum FileAccountantLinkMenu
    {
        ReceiveFromAccountant,
        SendToAccountant,
        SendToCee
    }

    /// <summary>
    /// Fourteen members with no separators, from Undo at 0 to RecapTransaction at 13.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum EditMenu
    {
        Undo,
        Cut,
        Copy,
        Paste,
        Clear,
        Erase,
        SaveAsRecurring,
        DeleteLine,
        InsertLine,
        InsertHeader,
        InsertSubtotal,
        SelectAll,
        SelectFromList,
        RecapTransaction
    }    

    /// <summary>
    /// The separators take numbers: Separator1 is 7, so TaxCodes is 8 and Currencies is 20, not the
    /// 16 it would be without the four separators.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ListsMenu
    {
        Accounts,
        Cards,
        Activities,
        Items,
        Jobs, 
        Categories, 
        Locations,
        /// <summary>
        /// A separator is an ordinary member, so Enum.GetValues returns it along with the real
        /// entries.
        /// </summary>
        Separator1,
        TaxCodes, 
        RecurringTransactions, 
        Separator2, 
        PayrollCategories,
        SuperannuationFunds,
        EmploymentClassifications,
        Separator3,
        CustomListAndFieldNames,
        CustomLists,
        SalesAndPurchasesInformation,
        Identifiers,
        Separator4,
        Currencies
    }    

    /// <summary>
    /// Names here are separate from the same names in ListsMenu: this Items is 1, while
    /// ListsMenu.Items is 3.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ListsCustomListsFieldNamesMenu
    {
        PriceLevels,
        Items,
        Customers,
        Suppliers,
        Employees,
        Personals
    }    

    /// <summary>
    /// Two members: IndexToReports 0 and ReportBatches 1.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ReportsMenu
    {
        IndexToReports,
        ReportBatches
    }

    /// <summary>
    /// Four members, numbered 0 to 3.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SetupBalancesMenu
    {
        AccountOpeningBalances,
        JobOpeningBalances,
        CustomerBalances,
        SupplierBalances
    }
    
    /// <summary>
    /// With three separators counted, SalesNumbering ends at 12, and EasySetupAssistant at 0 is the
    /// default.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SetupMenu
    {
        EasySetupAssistant,
        Balances,
        LinkedAccounts,
        Preferences,
        Separator1,
        CustomiseForms,
        Separator2,
        CompanyInformation,
        BusinessCalendar,
        Separator3,
        LoadPayrollTaxTables,
        GeneralPayrollInformation,
        SalesNumbering
    }

    /// <summary>
    /// Four members, from AccountsBankingAccounts 0 to PayrollAccounts 3.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SetupLinkedAccountsMenu
    {
        AccountsBankingAccounts,
        SaleAccounts,
        PurchasesAccounts,
        PayrollAccounts
    }
    
    /// <summary>
    /// A single member, so ImportAssist is both 0 and the default.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ToolsMenu
    {
        ImportAssist
    }

    /// <summary>
    /// ReceivePayment is 0 and the only value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ToolsImportAssistMenu
    {
        ReceivePayment
    }

    /// <summary>
    /// Eleven members, from LiveSupportServices 0 to ConnectedApps 10.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ServicesMenu
    {
        LiveSupportServices,
        RetailPointOfSaleProducts,
        ClientRelationshipManagementProducts,
        AddOnSolutions,
        VALNEVIKBiggerBusinessSolutions,
        VALNEVIKBusinessWebHosting,
        VALNEVIKHomePage,
        MyValnevikYourSelfServicePortal,
        VALNEVIKLoansPortal,
        VALNEVIKServiceCentrePortal,
        ConnectedApps
    }

    #endregion Main Items Enums

    #region Main Window Enums

    /// <summary>
    /// Obsolete flags every use with the attached message. The trailing comma after CardFile is
    /// allowed and adds no member.
    /// </summary>
    [Obsolete("CommandCentreMenu is no longer used. The window is displayed from the Window Menu which is dynamically populated.")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreMenu
    {
        Accounts,
        Banking,
        Sales,
        TimeBilling,
        Purchases,
        Payroll,
        Inventory,
        CardFile,
    }

    /// <summary>
    /// CommandCentre is 0 and so the default in each CommandCentre enum. Six separators are
    /// numbered members here, so FindTransactions is 21 rather than 15.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreAccountsMenu
    {
        CommandCentre,
        AccountsList,
        RecordJournalEntry,
        CompanyDataAuditor,
        Separator1,
        TransferMoney,
        Separator2,
        TransactionJournal,
        Separator3,
        BASlink,
        Separator4,
        SendToAccountant,
        SendToVALNEVIKAccountantsOffice,
        Separator5,
        MPoweredServicesCentre,
        PrepareGSTReturn,
        Separator6,
        ToDoList,
        AnalyseSummary,
        AnalyseProfitabilityDetails,
        AnalyseAccountDetail,
        FindTransactions
    }

    /// <summary>
    /// Separator1 to Separator5 take 5, 10, 13, 15 and 17, leaving FindTransactions at 20.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreBankingMenu
    {
        CommandCentre,
        SpendMoney,
        ReceiveMoney,
        ReconcileAccounts,
        PrepareBankDeposit,
        Separator1,
        PrintCheques,
        PrintReceipts,
        PrepareElectronicPayments, 
        PrintOrEmailRemittanceAdvices,
        Separator2,
        TransactionJournal,
        BankRegister,
        Separator3,
        MPoweredServicesCentre,
        Separator4,
        LoansAndFinance,
        Separator5,
        ToDoList,
        AnalyseCash,
        FindTransactions
    }
    
    /// <summary>
    /// Shared names differ in value across enums: TransactionJournal is 12 here, 7 in
    /// CommandCentreAccountsMenu and 11 in CommandCentreBankingMenu.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreSalesMenu
    {
        CommandCentre,
        EnterInvoices,
        EnterQuotes,
        ReceivePayments,
        SettleReturnsAndCredits,
        SalesInformation,
        SalesAndPurchasesInformation,
        Separator1,
        PrintOrEmailInvoices,
        PrintOrEmailStatements,
        PrintReceipts,
        Separator2,
        TransactionJournal,
        SalesRegister,
        Separator3,
        MPoweredServicesCentre,
        Separator4,
        ToDoList,
        AnalyseSales,
        AnalyseReceivables,
        FindTransactions
    }    

    /// <summary>
    /// Thirteen members, from CommandCentre 0 to FindTransactions 12.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreTimeBillingMenu
    {
        CommandCentre,
        ActivitiesList,
        EnterActivitySlip,
        EnterTimesheet,
        ActivityLog,
        PrepareTimeBillingInvoice,
        Separator1,
        TransactionJournal,
        Separator2,
        MPoweredServicesCentre,
        Separator3,
        ToDoList,
        FindTransactions
    }    

    /// <summary>
    /// PrintCheques is 7 here but 6 in CommandCentreBankingMenu.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentrePurchasesMenu
    {
        CommandCentre,
        EnterBills,
        PayBills,
        SettleReturnsAndDebits,
        SalesAndPurchasesInformation,
        Separator1,
        PrintOrEmailPurchaseOrders,
        PrintCheques,
        PrepareElectronicPayments,
        PrintOrEmailRemittanceAdvices,
        Separator2,
        TransactionJournal,
        PurchasesRegister,
        Separator3,
        MPoweredServicesCentre,
        Separator4,
        ToDoList,
        AnalysePayables,
        FindTransactions
    }

    /// <summary>
    /// EnterTimesheet is 2 here but 3 in CommandCentreTimeBillingMenu.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentrePayrollMenu
    {
        CommandCentre,
        PayrollCategories,
        EnterTimesheet,
        ProcessPayroll,
        PayLiabilities,
        PaySuperannuation,
        Separator1,
        PrintPaycheques,
        PrintPaymentSummaries,
        PayrollReporting,
        PrepareElectronicPayments,
        Separator2,
        TransactionJournal,
        Separator3,
        MPoweredServicesCentre,
        Separator4,
        ToDoList,
        AnalysePayroll,
        FindTransactions
    }

    /// <summary>
    /// Three separators are counted, so FindTransactions is 19.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreInventoryMenu
    {
        CommandCentre,
        ItemsList,
        ReceiveItems,
        CustomLists,
        AdjustInventory,
        BuildItems,
        AutoBuildItems,
        SetItemPrices,
        CountInventory,
        LocationsList,
        MoveItems,
        Separator1,
        TransactionJournal,
        ItemsRegister,
        Separator2,
        MPoweredServicesCentre,
        Separator3,
        ToDoList,
        AnalyseInventory,
        FindTransactions
    }

    /// <summary>
    /// CustomLists is 2 here but 3 in CommandCentreInventoryMenu.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CommandCentreCardFileMenu
    {
        CommandCentre,
        CardsList,
        CustomLists,
        ContactLog,
        Identifiers,
        Separator1,
        PrintMailingLabels,
        CreatePersonalisedLetters,
        Separator2,
        MPoweredServicesCentre,
        Separator3,
        ToDoList,
        FindTransactions
    }
    #endregion Main Window Menus
}
