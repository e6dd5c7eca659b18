/*
 * Builds a visibility map for each of the application's menus from a product profile. Each public
 * method takes an IUIProductProfile and returns null when it is null. Otherwise it returns a new
 * dictionary in which every member of one menu enum starts as true. It then sets chosen entries to
 * false: first for the profile's ComplianceRegion (AU or NZ) and then, inside that region, for its
 * ProductCode (PT, MD, PA or AB). Entries are only ever switched off, so the hidden set is the
 * union of region-wide and product-specific hides. The class keeps no state, so the methods can be
 * called in any order and each call returns its own dictionary.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.Application
{
    /// <summary>
    /// Static holder for the visibility builders, with no fields. A region other than AU or NZ
    /// matches no outer case, and a product code other than the four handled matches no inner case.
    /// In either situation those switches change nothing and the affected entries stay visible.
    /// </summary>
    public static class MDIFactory
    {
        /// <summary>
        /// Returns the File menu map. VerifyCompanyFile is hidden for every non-null profile. In
        /// AU: PA hides ActiveWorkStations and StartAPayrollYear, PT hides only ActiveWorkStations,
        /// AB hides both plus OptimiseCompanyFile, and MD hides nothing more. For example, AU with
        /// AB ends with four false entries: VerifyCompanyFile, OptimiseCompanyFile,
        /// ActiveWorkStations and StartAPayrollYear.
        /// </summary>
        public static IDictionary<FileMenu, bool> GetFileMenuVisibleList(IUIProductProfile profile)
        {
            // A null profile yields null rather than an empty or all-true map, so callers must
            // check the result before indexing it; every method in this class follows the same
            // rule.
            if (profile == null)
            {
                return null;
            }

            // 18 is only the initial capacity. If FileMenu has more members the dictionary grows,
            // so this number never limits which entries get added.
            IDictionary<FileMenu, bool> fileVsVisible = new Dictionary<FileMenu, bool>(18);

            // Enum.GetValues returns one value per declared name, so every FileMenu member gets a
            // key before any entry is switched off.
            var values = Enum.GetValues(typeof(FileMenu));
            foreach (FileMenu item in values)
            {
                // Add throws ArgumentException on a repeated key. FileMenu must therefore not
                // declare two names with the same underlying value, because GetValues would list
                // that value twice.
                fileVsVisible.Add(item, true);
            }

            // Set before and apart from the region switch, so this entry is hidden even for a
            // region that the switch below does not handle.
            fileVsVisible[FileMenu.VerifyCompanyFile] = false;

            // Only AU and NZ have cases. Any other region leaves every entry except
            // VerifyCompanyFile visible.
            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:

                    // AU has no region-wide hides in this menu; only the product code decides
                    // which extra entries are switched off.
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PA:
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            fileVsVisible[FileMenu.StartAPayrollYear] = false;
                            break;
                        case ProductCode.PT:
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            break;
                        case ProductCode.AB:
                            fileVsVisible[FileMenu.OptimiseCompanyFile] = false;
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            fileVsVisible[FileMenu.StartAPayrollYear] = false;
                            break;
                        case ProductCode.MD:
                            // MD leaves the AU File menu as seeded, apart from the
                            // VerifyCompanyFile entry hidden earlier.
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Hidden for every NZ profile before the product switch runs, including
                    // product codes that match no case below. NZ with PA therefore ends with
                    // VerifyCompanyFile, StartAPayrollYear and ActiveWorkStations false.
                    fileVsVisible[FileMenu.StartAPayrollYear] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PA:
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            break;
                        case ProductCode.PT:
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            break;
                        // NZ with AB does not set StartAPayrollYear here because the region-wide
                        // step above already did. It ends with the same four false entries as AU
                        // with AB.
                        case ProductCode.AB:
                            fileVsVisible[FileMenu.OptimiseCompanyFile] = false;
                            fileVsVisible[FileMenu.ActiveWorkStations] = false;
                            break;
                        case ProductCode.MD:
                            break;
                    }
                    break;
            }

            // The caller receives the only reference to this new dictionary; nothing is kept in
            // the class, so later changes by the caller affect no other call.
            return fileVsVisible;

        }

        /// <summary>
        /// Returns the Edit menu map. The only entry ever hidden is SaveAsRecurring, and only for
        /// AB in AU or NZ. Every other profile gets all EditMenu entries true, including PT, PA and
        /// MD and any unhandled region or product code.
        /// </summary>
        public static IDictionary<EditMenu, bool> GetEditMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 14 is a capacity hint only; the dictionary grows if EditMenu has more members.
            IDictionary<EditMenu, bool> editVsVisible = new Dictionary<EditMenu, bool>(14);

            var values = Enum.GetValues(typeof(EditMenu));
            foreach (EditMenu item in values)
            {
                // Seeds each EditMenu member as visible; the same distinct-value rule for Add
                // applies as in the File menu builder.
                editVsVisible.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        // The PT, PA and MD cases are empty, so for those products the AU result
                        // is identical to the all-true seed.
                        case ProductCode.PT:
                            break;
                        case ProductCode.AB:
                            editVsVisible[EditMenu.SaveAsRecurring] = false;
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.MD:
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        // The NZ inner switch mirrors the AU one; the cases are in a different
                        // order, but each product ends with the same result in both regions.
                        case ProductCode.MD:
                            break;
                        case ProductCode.PT:
                            break;
                        case ProductCode.AB:
                            editVsVisible[EditMenu.SaveAsRecurring] = false;
                            break;
                        case ProductCode.PA:
                            break;
                    }
                    break;
            }

            return editVsVisible;
        }

        /// <summary>
        /// Returns the Lists menu map. PA hides the same eight entries in both regions. PT and MD
        /// hide only Locations in AU, but in NZ they hide five entries: Locations,
        /// PayrollCategories, SuperannuationFunds, EmploymentClassifications and Separator2. AB
        /// hides ten entries in AU and eleven in NZ; the extra one is Separator2.
        /// </summary>
        public static IDictionary<ListsMenu, bool> GetListsMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 17 is an initial capacity, not a limit on the number of ListsMenu keys.
            IDictionary<ListsMenu, bool> listsVsVisible = new Dictionary<ListsMenu, bool>(17);

            var values = Enum.GetValues(typeof(ListsMenu));
            foreach (ListsMenu value in values)
            {
                // Every ListsMenu member starts visible, so a member with no assignment below is
                // always shown.
                listsVsVisible.Add(value, true);
            }

            // There are no region-wide hides in this method; each region switch hides entries only
            // through its product cases.
            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PA:
                            listsVsVisible[ListsMenu.Activities] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            // Separator keys are switched on and off here like any other entry. AU
                            // with PA hides Separator2 and Separator4 but keeps Separator3.
                            listsVsVisible[ListsMenu.Separator2] = false;
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.Currencies] = false;
                            listsVsVisible[ListsMenu.Separator4] = false;
                            break;
                        case ProductCode.PT:
                            // AU with PT hides only Locations and keeps every payroll-related list
                            // entry visible.
                            listsVsVisible[ListsMenu.Locations] = false;
                            break;
                        case ProductCode.AB:
                            listsVsVisible[ListsMenu.Activities] = false;
                            listsVsVisible[ListsMenu.Categories] = false;
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            listsVsVisible[ListsMenu.Identifiers] = false;
                            listsVsVisible[ListsMenu.Currencies] = false;
                            // AU with AB hides Separator3 and Separator4 but, unlike NZ with AB,
                            // keeps Separator2 visible. The AU count is therefore ten false
                            // entries against eleven in NZ.
                            listsVsVisible[ListsMenu.Separator3] = false;
                            listsVsVisible[ListsMenu.Separator4] = false;
                            break;
                        case ProductCode.MD:
                            // AU with MD hides the same single entry as AU with PT.
                            listsVsVisible[ListsMenu.Locations] = false;
                            break;

                    }
                    break;
                case ComplianceRegion.NZ:

                    switch (profile.ProductCode)
                    {
                        case ProductCode.PA:
                            // The NZ PA case is the same list of eight entries as the AU PA case,
                            // so PA shows the same Lists menu in both regions.
                            listsVsVisible[ListsMenu.Activities] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            listsVsVisible[ListsMenu.Separator2] = false;
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.Currencies] = false;
                            listsVsVisible[ListsMenu.Separator4] = false;
                            break;
                        case ProductCode.PT:
                            // In NZ, PT also hides the three payroll-related list entries and
                            // Separator2. That makes five false entries, compared with one for AU
                            // with PT.
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            listsVsVisible[ListsMenu.Separator2] = false;
                            break;
                        case ProductCode.AB:
                            listsVsVisible[ListsMenu.Activities] = false;
                            listsVsVisible[ListsMenu.Categories] = false;
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            // Separator2 is the one entry NZ with AB hides that AU with AB does
                            // not.
                            listsVsVisible[ListsMenu.Separator2] = false;
                            listsVsVisible[ListsMenu.Identifiers] = false;
                            listsVsVisible[ListsMenu.Currencies] = false;
                            listsVsVisible[ListsMenu.Separator3] = false;
                            listsVsVisible[ListsMenu.Separator4] = false;
                            break;
                        case ProductCode.MD:
                            // NZ with MD hides exactly the same five entries as NZ with PT.
                            listsVsVisible[ListsMenu.Locations] = false;
                            listsVsVisible[ListsMenu.PayrollCategories] = false;
                            listsVsVisible[ListsMenu.SuperannuationFunds] = false;
                            listsVsVisible[ListsMenu.EmploymentClassifications] = false;
                            listsVsVisible[ListsMenu.Separator2] = false;
                            break;

                    }


                    break;
            }

            return listsVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre selector map. AU: PA hides TimeBilling and Payroll; AB hides
        /// Inventory, Payroll, Purchases and TimeBilling; PT and MD hide nothing. NZ hides Payroll
        /// for every product first. So NZ with PT or MD hides only Payroll, while NZ with PA ends
        /// with the same two hides as AU with PA.
        /// </summary>
        public static IDictionary<CommandCentreMenu, bool> GetCommandCentresMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 8 is a capacity hint; more CommandCentreMenu members simply grow the dictionary.
            IDictionary<CommandCentreMenu, bool> commandCentresVsVisible = new Dictionary<CommandCentreMenu, bool>(8);

            var values = Enum.GetValues(typeof(CommandCentreMenu));
            foreach (CommandCentreMenu item in values)
            {
                // Seeds every CommandCentreMenu member as visible before the region rules run.
                commandCentresVsVisible.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            commandCentresVsVisible[CommandCentreMenu.TimeBilling] = false;
                            commandCentresVsVisible[CommandCentreMenu.Payroll] = false;
                            break;
                        case ProductCode.AB:
                            commandCentresVsVisible[CommandCentreMenu.Inventory] = false;
                            commandCentresVsVisible[CommandCentreMenu.Payroll] = false;
                            commandCentresVsVisible[CommandCentreMenu.Purchases] = false;
                            commandCentresVsVisible[CommandCentreMenu.TimeBilling] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Applied before the product switch, so Payroll is hidden even for an NZ
                    // profile whose product code matches no case.
                    commandCentresVsVisible[CommandCentreMenu.Payroll] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            commandCentresVsVisible[CommandCentreMenu.TimeBilling] = false;
                            break;
                        case ProductCode.AB:
                            // NZ with AB omits Payroll from its own case because the region-wide
                            // step has already hidden it. It ends with four false entries, as AU
                            // with AB does.
                            commandCentresVsVisible[CommandCentreMenu.Inventory] = false;
                            commandCentresVsVisible[CommandCentreMenu.Purchases] = false;
                            commandCentresVsVisible[CommandCentreMenu.TimeBilling] = false;
                            break;
                    }
                    break;
            }

            // The returned map is new per call and shares no state with the other builders.
            return commandCentresVsVisible;

        }

        /// <summary>
        /// Returns the Setup menu map. Separator3, LoadPayrollTaxTables and
        /// GeneralPayrollInformation are hidden together for AU with PA, for AU with AB, and for
        /// every NZ profile. No other SetupMenu entry is ever hidden. The NZ product switch changes
        /// nothing, so the NZ result does not depend on the product code.
        /// </summary>
        public static IDictionary<SetupMenu, bool> GetSetupMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 12 is a capacity hint and does not bound the number of keys.
            IDictionary<SetupMenu, bool> setupVsVisible = new Dictionary<SetupMenu, bool>(12);

            var values = Enum.GetValues(typeof(SetupMenu));
            foreach (SetupMenu value in values)
            {
                // Every SetupMenu member starts visible.
                setupVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        // AU with PT or MD keeps all three payroll setup entries visible; those
                        // are the only profiles in a handled region that do.
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            setupVsVisible[SetupMenu.Separator3] = false;
                            setupVsVisible[SetupMenu.LoadPayrollTaxTables] = false;
                            setupVsVisible[SetupMenu.GeneralPayrollInformation] = false;
                            break;
                        case ProductCode.AB:
                            setupVsVisible[SetupMenu.Separator3] = false;
                            setupVsVisible[SetupMenu.LoadPayrollTaxTables] = false;
                            setupVsVisible[SetupMenu.GeneralPayrollInformation] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // These three entries are hidden for NZ before the product switch, and all
                    // four product cases below are empty. The NZ outcome is therefore fixed
                    // regardless of the product code.
                    setupVsVisible[SetupMenu.Separator3] = false;
                    setupVsVisible[SetupMenu.LoadPayrollTaxTables] = false;
                    setupVsVisible[SetupMenu.GeneralPayrollInformation] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
            }

            return setupVsVisible;
        }

        /// <summary>
        /// Returns the Reports menu map. ReportBatches is hidden for each of the four product codes
        /// in both AU and NZ. It stays visible only for an unhandled region or an unhandled product
        /// code.
        /// </summary>
        public static IDictionary<ReportsMenu, bool> GetReportsMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // Capacity 2 is just a starting size; if ReportsMenu has more than two members the
            // dictionary grows to hold them.
            IDictionary<ReportsMenu, bool> reportsVsVisible = new Dictionary<ReportsMenu, bool>(2);

            var values = Enum.GetValues(typeof(ReportsMenu));
            foreach (ReportsMenu value in values)
            {
                // Seeds every ReportsMenu member as visible. Only ReportBatches is ever changed,
                // so every other report entry always remains true.
                reportsVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.MD:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.PA:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.AB:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.MD:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.PA:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                        case ProductCode.AB:
                            reportsVsVisible[ReportsMenu.ReportBatches] = false;
                            break;
                    }
                    break;
            }

            return reportsVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Accounts map. AU hides PrepareGSTReturn for every product. NZ
        /// instead hides BASlink, Separator4 and MPoweredServicesCentre for every product. AU with
        /// AB ends with five false entries: PrepareGSTReturn, SendToAccountant,
        /// MPoweredServicesCentre, Separator6 and AnalyseSummary. NZ with AB also ends with five:
        /// BASlink, Separator4, MPoweredServicesCentre, SendToAccountant and AnalyseSummary.
        /// </summary>
        public static IDictionary<CommandCentreAccountsMenu, bool> GetCommandCentreAccountsMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 23 is a capacity hint only.
            IDictionary<CommandCentreAccountsMenu, bool> accountsVsVisible = new Dictionary<CommandCentreAccountsMenu, bool>(23);

            var values = Enum.GetValues(typeof(CommandCentreAccountsMenu));
            foreach (CommandCentreAccountsMenu value in values)
            {
                // Each CommandCentreAccountsMenu member is added once as visible; a duplicate
                // underlying value in the enum would make Add throw.
                accountsVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    // Set before the product switch, so it also applies to an AU profile whose
                    // product code matches no case.
                    accountsVsVisible[CommandCentreAccountsMenu.PrepareGSTReturn] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            // PT, MD and PA all take this same single product-specific hide in AU.
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.MD:
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.PA:
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.AB:
                            // AB hides SendToAccountant, while the other editions hide
                            // SendToVALNEVIKAccountantsOffice, so each edition keeps exactly one
                            // of the two send entries.
                            accountsVsVisible[CommandCentreAccountsMenu.SendToAccountant] = false;
                            accountsVsVisible[CommandCentreAccountsMenu.MPoweredServicesCentre] = false;
                            accountsVsVisible[CommandCentreAccountsMenu.Separator6] = false;
                            accountsVsVisible[CommandCentreAccountsMenu.AnalyseSummary] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // BASlink and Separator4 are hidden only in NZ; in AU both stay visible for
                    // every product.
                    accountsVsVisible[CommandCentreAccountsMenu.BASlink] = false;
                    accountsVsVisible[CommandCentreAccountsMenu.Separator4] = false;
                    // Because MPoweredServicesCentre is hidden region-wide here, the NZ AB case
                    // does not repeat it, unlike the AU AB case.
                    accountsVsVisible[CommandCentreAccountsMenu.MPoweredServicesCentre] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.MD:
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.PA:
                            accountsVsVisible[CommandCentreAccountsMenu.SendToVALNEVIKAccountantsOffice] = false;
                            break;
                        case ProductCode.AB:
                            // In NZ, AB hides only SendToAccountant and AnalyseSummary itself.
                            // Separator6, hidden by AU with AB, stays visible in NZ.
                            accountsVsVisible[CommandCentreAccountsMenu.SendToAccountant] = false;
                            accountsVsVisible[CommandCentreAccountsMenu.AnalyseSummary] = false;
                            break;
                    }
                    break;
            }

            return accountsVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Banking map. AU hides entries only for AB:
        /// MPoweredServicesCentre, Separator4 and AnalyseCash. NZ hides MPoweredServicesCentre,
        /// Separator4, LoansAndFinance and Separator5 for every product, and AB adds AnalyseCash.
        /// NZ with AB therefore ends with five false entries, and NZ with PT, MD or PA with four.
        /// </summary>
        public static IDictionary<CommandCentreBankingMenu, bool> GetCommandCentreBankingMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 19 is a starting capacity, not a cap on the number of entries.
            IDictionary<CommandCentreBankingMenu, bool> bankingVsVisible = new Dictionary<CommandCentreBankingMenu, bool>(19);

            var values = Enum.GetValues(typeof(CommandCentreBankingMenu));
            foreach (CommandCentreBankingMenu value in values)
            {
                // Every CommandCentreBankingMenu member starts visible.
                bankingVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        // AU with PT, MD or PA returns the banking map unchanged from the all-true
                        // seed.
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            bankingVsVisible[CommandCentreBankingMenu.MPoweredServicesCentre] = false;
                            bankingVsVisible[CommandCentreBankingMenu.Separator4] = false;
                            bankingVsVisible[CommandCentreBankingMenu.AnalyseCash] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    bankingVsVisible[CommandCentreBankingMenu.MPoweredServicesCentre] = false;
                    bankingVsVisible[CommandCentreBankingMenu.Separator4] = false;
                    // LoansAndFinance and Separator5 are hidden only in NZ; no AU profile hides
                    // either.
                    bankingVsVisible[CommandCentreBankingMenu.LoansAndFinance] = false;
                    bankingVsVisible[CommandCentreBankingMenu.Separator5] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            // Only AnalyseCash is added for AB here, because the other two entries
                            // AU with AB hides are already hidden region-wide in NZ.
                            bankingVsVisible[CommandCentreBankingMenu.AnalyseCash] = false;
                            break;
                    }
                    break;
            }

            return bankingVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Sales map. PT, MD and PA hide EnterQuotes and
        /// SalesInformation in both regions. AB keeps those two but hides
        /// SalesAndPurchasesInformation and AnalyseSales, and in AU also MPoweredServicesCentre and
        /// Separator4. In NZ those last two are hidden for every product, so NZ with PT ends with
        /// four false entries where AU with PT has two.
        /// </summary>
        public static IDictionary<CommandCentreSalesMenu, bool> GetCommandCentreSalesMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 21 is a capacity hint.
            IDictionary<CommandCentreSalesMenu, bool> salesVsVisible = new Dictionary<CommandCentreSalesMenu, bool>(21);

            var values = Enum.GetValues(typeof(CommandCentreSalesMenu));
            foreach (CommandCentreSalesMenu value in values)
            {
                // Seeds each CommandCentreSalesMenu member as visible.
                salesVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.MD:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.PA:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.AB:
                            // AB is the only product in AU that keeps EnterQuotes and
                            // SalesInformation visible; instead it hides four other entries.
                            salesVsVisible[CommandCentreSalesMenu.SalesAndPurchasesInformation] = false;
                            salesVsVisible[CommandCentreSalesMenu.MPoweredServicesCentre] = false;
                            salesVsVisible[CommandCentreSalesMenu.Separator4] = false;
                            salesVsVisible[CommandCentreSalesMenu.AnalyseSales] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Applied to every NZ profile before the product switch, including product
                    // codes that match no case.
                    salesVsVisible[CommandCentreSalesMenu.MPoweredServicesCentre] = false; 
                    salesVsVisible[CommandCentreSalesMenu.Separator4] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.MD:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.PA:
                            salesVsVisible[CommandCentreSalesMenu.EnterQuotes] = false;
                            salesVsVisible[CommandCentreSalesMenu.SalesInformation] = false;
                            break;
                        case ProductCode.AB:
                            // NZ with AB lists only two entries here; with the region-wide pair
                            // above it ends with the same four false entries as AU with AB.
                            salesVsVisible[CommandCentreSalesMenu.SalesAndPurchasesInformation] = false;
                            salesVsVisible[CommandCentreSalesMenu.AnalyseSales] = false;
                            break;
                    }
                    break;
            }
            
            // A new map is returned on each call; callers may change it without affecting later
            // calls.
            return salesVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Time Billing map. Every AU case is empty, so any AU profile
        /// gets all entries true. NZ hides MPoweredServicesCentre and Separator2 for every product.
        /// It also hides EnterTimesheet for PT, MD and PA but not AB, so NZ with AB shows
        /// EnterTimesheet and NZ with PT does not.
        /// </summary>
        public static IDictionary<CommandCentreTimeBillingMenu, bool> GetCommandCentreTimeBillingMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 13 is a starting capacity only.
            IDictionary<CommandCentreTimeBillingMenu, bool> timeBillingVsVisible = new Dictionary<CommandCentreTimeBillingMenu, bool>(13);

            var values = Enum.GetValues(typeof(CommandCentreTimeBillingMenu));
            foreach (CommandCentreTimeBillingMenu value in values)
            {
                // Every CommandCentreTimeBillingMenu member starts visible.
                timeBillingVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    // Each AU product case breaks without changes, so the result for AU is the
                    // all-true seed.
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    timeBillingVsVisible[CommandCentreTimeBillingMenu.MPoweredServicesCentre] = false;
                    timeBillingVsVisible[CommandCentreTimeBillingMenu.Separator2] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            // EnterTimesheet is hidden for NZ with PT, MD and PA; the AB case
                            // below leaves it visible.
                            timeBillingVsVisible[CommandCentreTimeBillingMenu.EnterTimesheet] = false;
                            break;
                        case ProductCode.MD:
                            timeBillingVsVisible[CommandCentreTimeBillingMenu.EnterTimesheet] = false;
                            break;
                        case ProductCode.PA:
                            timeBillingVsVisible[CommandCentreTimeBillingMenu.EnterTimesheet] = false;
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
            }

            return timeBillingVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Purchases map. Only NZ hides anything: MPoweredServicesCentre
        /// and Separator4, for every product. Every inner case in both regions is empty, so the
        /// product code never changes this result.
        /// </summary>
        public static IDictionary<CommandCentrePurchasesMenu, bool> GetCommandCentrePurchasesMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 19 is a capacity hint and does not limit the keys.
            IDictionary<CommandCentrePurchasesMenu, bool> purchasesVsVisible = new Dictionary<CommandCentrePurchasesMenu, bool>(19);

            var values = Enum.GetValues(typeof(CommandCentrePurchasesMenu));
            foreach (CommandCentrePurchasesMenu value in values)
            {
                // Each CommandCentrePurchasesMenu member starts visible.
                purchasesVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Applied before the NZ product switch; since that switch changes nothing,
                    // these two are the only false entries for any NZ profile.
                    purchasesVsVisible[CommandCentrePurchasesMenu.MPoweredServicesCentre] = false;
                    purchasesVsVisible[CommandCentrePurchasesMenu.Separator4] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
            }
            
            return purchasesVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Payroll map. No case in either region sets an entry to false.
        /// Any non-null profile, from any region and with any product code, gets every
        /// CommandCentrePayrollMenu member true.
        /// </summary>
        public static IDictionary<CommandCentrePayrollMenu, bool> GetCommandCentrePayrollMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 18 is a starting capacity for the dictionary, not a limit on entries.
            IDictionary<CommandCentrePayrollMenu, bool> payrollVsVisible = new Dictionary<CommandCentrePayrollMenu, bool>(18);

            var values = Enum.GetValues(typeof(CommandCentrePayrollMenu));
            foreach (CommandCentrePayrollMenu value in values)
            {
                // Seeds each CommandCentrePayrollMenu member as visible; this seeded map is the
                // complete result.
                payrollVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }
                    break;
            }
            

            
            return payrollVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Inventory map. AU hides CustomLists, LocationsList and
        /// MoveItems for PT, MD and PA, while AB keeps all entries. NZ hides MPoweredServicesCentre
        /// and Separator3 for every product, then LocationsList and MoveItems for each of the four
        /// products, but never CustomLists. NZ with PT therefore shows CustomLists while AU with PT
        /// does not.
        /// </summary>
        public static IDictionary<CommandCentreInventoryMenu, bool> GetCommandCentreInventoryMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 20 is a capacity hint only.
            IDictionary<CommandCentreInventoryMenu, bool> inventoryVsVisible = new Dictionary<CommandCentreInventoryMenu, bool>(20);

            var values = Enum.GetValues(typeof(CommandCentreInventoryMenu));
            foreach (CommandCentreInventoryMenu value in values)
            {
                // Every CommandCentreInventoryMenu member starts visible.
                inventoryVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            inventoryVsVisible[CommandCentreInventoryMenu.CustomLists] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.MD:
                            inventoryVsVisible[CommandCentreInventoryMenu.CustomLists] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.PA:
                            inventoryVsVisible[CommandCentreInventoryMenu.CustomLists] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.AB:
                            // AU with AB is the only handled AU profile that keeps the inventory
                            // map fully visible.
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // These two are hidden only in NZ; no AU profile hides MPoweredServicesCentre
                    // or Separator3 in this menu.
                    inventoryVsVisible[CommandCentreInventoryMenu.MPoweredServicesCentre] = false;
                    inventoryVsVisible[CommandCentreInventoryMenu.Separator3] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.MD:
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.PA:
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                        case ProductCode.AB:
                            // Unlike in AU, AB is treated the same as the other products in NZ.
                            // All four NZ products end with the same four false entries.
                            inventoryVsVisible[CommandCentreInventoryMenu.LocationsList] = false;
                            inventoryVsVisible[CommandCentreInventoryMenu.MoveItems] = false;
                            break;
                    }
                    break;
            }
            

            
            return inventoryVsVisible;
        }

        /// <summary>
        /// Returns the Command Centre Card File map. AU with AB hides MPoweredServicesCentre,
        /// Separator3 and Identifiers. NZ hides the first two for every product and adds
        /// Identifiers for AB. AU with AB and NZ with AB therefore end identical, with three false
        /// entries, while the other AU products keep every entry visible.
        /// </summary>
        public static IDictionary<CommandCentreCardFileMenu, bool> GetCommandCentreCardFileMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 13 is a capacity hint and grows if the enum is larger.
            IDictionary<CommandCentreCardFileMenu, bool> cardFileVsVisible = new Dictionary<CommandCentreCardFileMenu, bool>(13);

            var values = Enum.GetValues(typeof(CommandCentreCardFileMenu));
            foreach (CommandCentreCardFileMenu value in values)
            {
                // Each CommandCentreCardFileMenu member starts visible.
                cardFileVsVisible.Add(value, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                           break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            cardFileVsVisible[CommandCentreCardFileMenu.MPoweredServicesCentre] = false;
                            cardFileVsVisible[CommandCentreCardFileMenu.Separator3] = false;
                            cardFileVsVisible[CommandCentreCardFileMenu.Identifiers] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Applied to every NZ profile before the product switch runs.
                    cardFileVsVisible[CommandCentreCardFileMenu.MPoweredServicesCentre] = false;
                    cardFileVsVisible[CommandCentreCardFileMenu.Separator3] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            // Identifiers is hidden only for AB, in both regions.
                            cardFileVsVisible[CommandCentreCardFileMenu.Identifiers] = false;
                            break;
                    }
                    break;
            }
            

            
            return cardFileVsVisible;
        }

        /// <summary>
        /// Returns the Setup Balances map. SupplierBalances is hidden for AB in AU and in NZ. Every
        /// other profile, and every other entry, stays visible.
        /// </summary>
        public static IDictionary<SetupBalancesMenu, bool> GetSetupBalancesMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // The capacity is taken from the enum's own length, so it matches the number of keys
            // that the loop below adds.
            IDictionary<SetupBalancesMenu, bool> setupBalancesMenu = new Dictionary<SetupBalancesMenu, bool>(Enum.GetValues(typeof(SetupBalancesMenu)).Length);

            // GetValues is called again here, producing a second array with the same values as the
            // one used for the capacity.
            foreach (SetupBalancesMenu item in Enum.GetValues(typeof(SetupBalancesMenu)))
            {
                setupBalancesMenu.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            // SupplierBalances is the only SetupBalancesMenu entry this method
                            // ever switches off.
                            setupBalancesMenu[SetupBalancesMenu.SupplierBalances] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            setupBalancesMenu[SetupBalancesMenu.SupplierBalances] = false;
                            break;
                    }
                    break;
            }

            return setupBalancesMenu;
        }

        /// <summary>
        /// Returns the Setup Linked Accounts map. PayrollAccounts is hidden for AU with PA, AU with
        /// AB and every NZ profile. PurchasesAccounts is hidden for AB in both regions. AU with PA
        /// and NZ with PA both end with one false entry, and AB ends with two in either region.
        /// </summary>
        public static IDictionary<SetupLinkedAccountsMenu, bool> GetSetupLinkedAccountsMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // The capacity comes from the enum length, so it equals the number of keys added.
            IDictionary<SetupLinkedAccountsMenu, bool> setupLinkedAccountsMenuVisible = new Dictionary<SetupLinkedAccountsMenu, bool>(Enum.GetValues(typeof(SetupLinkedAccountsMenu)).Length);

            foreach (SetupLinkedAccountsMenu item in Enum.GetValues(typeof(SetupLinkedAccountsMenu)))
            {
                // Each SetupLinkedAccountsMenu member starts visible.
                setupLinkedAccountsMenuVisible.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            setupLinkedAccountsMenuVisible[SetupLinkedAccountsMenu.PayrollAccounts] = false;
                            break;
                        case ProductCode.AB:
                            setupLinkedAccountsMenuVisible[SetupLinkedAccountsMenu.PayrollAccounts] = false;
                            setupLinkedAccountsMenuVisible[SetupLinkedAccountsMenu.PurchasesAccounts] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // Set before the NZ product switch, so PayrollAccounts is hidden even for NZ
                    // product codes that no case matches.
                    setupLinkedAccountsMenuVisible[SetupLinkedAccountsMenu.PayrollAccounts] = false;
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            // The AB case adds only PurchasesAccounts here, because
                            // PayrollAccounts is already hidden for the whole region.
                            setupLinkedAccountsMenuVisible[SetupLinkedAccountsMenu.PurchasesAccounts] = false;
                            break;
                    }
                    break;
            }

            return setupLinkedAccountsMenuVisible;
        }

        /// <summary>
        /// Returns the custom-list field-names map. PriceLevels is hidden in AU for PT, PA and AB
        /// but not for MD, and in NZ only for AB. No other entry is ever changed.
        /// </summary>
        public static IDictionary<ListsCustomListsFieldNamesMenu, bool> GetListsCustomListsFieldNamesMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // The capacity is sized from the enum length, so it equals the key count.
            IDictionary<ListsCustomListsFieldNamesMenu, bool> customListsFieldNames = new Dictionary<ListsCustomListsFieldNamesMenu, bool>(Enum.GetValues(typeof(ListsCustomListsFieldNamesMenu)).Length);

            foreach (ListsCustomListsFieldNamesMenu item in Enum.GetValues(typeof(ListsCustomListsFieldNamesMenu)))
            {
                // Each ListsCustomListsFieldNamesMenu member starts visible.
                customListsFieldNames.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            customListsFieldNames[ListsCustomListsFieldNamesMenu.PriceLevels] = false;
                            break;
                        case ProductCode.MD:
                            // MD is the only AU product that keeps PriceLevels visible.
                            break;
                        case ProductCode.PA:
                            customListsFieldNames[ListsCustomListsFieldNamesMenu.PriceLevels] = false;
                            break;
                        case ProductCode.AB:
                            customListsFieldNames[ListsCustomListsFieldNamesMenu.PriceLevels] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            // In NZ, PT, MD and PA all keep PriceLevels visible; only AB hides it.
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            customListsFieldNames[ListsCustomListsFieldNamesMenu.PriceLevels] = false;
                            break;
                    }
                    break;
            }

            return customListsFieldNames;
        }

        /// <summary>
        /// Returns the File Accountant Link map. AU hides nothing for any product. NZ hides
        /// SendToCee for PT, PA and AB, and MD keeps it. NZ with MD is the only NZ profile that
        /// returns the all-true seed.
        /// </summary>
        public static IDictionary<FileAccountantLinkMenu, bool> GetFileAccountantLinkMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // The capacity comes from the enum length, and GetValues is called again on the next
            // line for the loop.
            IDictionary<FileAccountantLinkMenu, bool> fileAccountantLinkMenuVsVisible = new Dictionary<FileAccountantLinkMenu, bool>(Enum.GetValues(typeof(FileAccountantLinkMenu)).Length);

            var values = Enum.GetValues(typeof(FileAccountantLinkMenu));
            foreach (FileAccountantLinkMenu item in values)
            {
                // Each FileAccountantLinkMenu member starts visible.
                fileAccountantLinkMenuVsVisible.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    // Every AU case breaks without changes, so an AU profile always gets all
                    // entries true here.
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            break;
                    }

                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            fileAccountantLinkMenuVsVisible[FileAccountantLinkMenu.SendToCee] = false;
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            fileAccountantLinkMenuVsVisible[FileAccountantLinkMenu.SendToCee] = false;
                            break;
                        case ProductCode.AB:
                            fileAccountantLinkMenuVsVisible[FileAccountantLinkMenu.SendToCee] = false;
                            break;
                    }
                    break;
            }

            return fileAccountantLinkMenuVsVisible;
        }

        /// <summary>
        /// Returns the Tools menu map. ImportAssist is hidden for AU with AB and for every NZ
        /// profile; no other entry is ever changed.
        /// </summary>
        public static IDictionary<ToolsMenu, bool> GetToolsMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 12 is a capacity hint only.
            IDictionary<ToolsMenu, bool> toolsMenuVsVisible = new Dictionary<ToolsMenu, bool>(12);

            var values = Enum.GetValues(typeof(ToolsMenu));
            foreach (ToolsMenu item in values)
            {
                // Each ToolsMenu member starts visible.
                toolsMenuVsVisible.Add(item, true);
            }
            
            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            toolsMenuVsVisible[ToolsMenu.ImportAssist] = false;
                            break;
                    }
                    break;
                case ComplianceRegion.NZ:
                    // The NZ case has no product switch, so ImportAssist is hidden for any NZ
                    // product code, including ones outside the four handled elsewhere.
                    toolsMenuVsVisible[ToolsMenu.ImportAssist] = false;
                    break;
            }

            return toolsMenuVsVisible;
        }
        /// <summary>
        /// Returns null for a null profile. AB hides the three product-listing entries in both
        /// regions; VALNEVIKLoansPortal is hidden for every NZ edition.
        /// </summary>
        public static IDictionary<ServicesMenu, bool> GetServicesMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // 12 is a starting capacity; the dictionary grows if ServicesMenu has more members.
            IDictionary<ServicesMenu, bool> servicesMenu = new Dictionary<ServicesMenu, bool>(12);

            var values = Enum.GetValues(typeof(ServicesMenu));
            foreach (ServicesMenu item in values)
            {
                // Each ServicesMenu member starts visible.
                servicesMenu.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            servicesMenu[ServicesMenu.RetailPointOfSaleProducts] = false;
                            servicesMenu[ServicesMenu.ClientRelationshipManagementProducts] = false;
                            servicesMenu[ServicesMenu.AddOnSolutions] = false;
                            break;
                    }

                    break;
                case ComplianceRegion.NZ:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            servicesMenu[ServicesMenu.RetailPointOfSaleProducts] = false;
                            servicesMenu[ServicesMenu.ClientRelationshipManagementProducts] = false;
                            servicesMenu[ServicesMenu.AddOnSolutions] = false;
                            break;
                    }
                    // This runs after the inner switch instead of before it. Entries are only ever
                    // set to false, so its position does not change the result, and it still
                    // applies to product codes that match no case.
                    servicesMenu[ServicesMenu.VALNEVIKLoansPortal] = false;
                    break;
            }

            return servicesMenu;
        }
        /// <summary>
        /// Returns the Import Assist submenu map. ReceivePayment is hidden for AU with AB and for
        /// every NZ profile, the same profiles for which GetToolsMenuVisibleList hides
        /// ImportAssist. Neither method calls the other, so keeping these two rules in step depends
        /// on editing both methods together.
        /// </summary>
        public static IDictionary<ToolsImportAssistMenu, bool> GetToolsImportAssistMenuVisibleList(IUIProductProfile profile)
        {
            if (profile == null)
            {
                return null;
            }

            // The variable reuses the name from the Tools menu builder but holds
            // ToolsImportAssistMenu keys; 13 is only a capacity hint.
            IDictionary<ToolsImportAssistMenu, bool> toolsMenuVsVisible = new Dictionary<ToolsImportAssistMenu, bool>(13);

            var values = Enum.GetValues(typeof(ToolsImportAssistMenu));
            foreach (ToolsImportAssistMenu item in values)
            {
                // Each ToolsImportAssistMenu member starts visible.
                toolsMenuVsVisible.Add(item, true);
            }

            switch (profile.ComplianceRegion)
            {
                case ComplianceRegion.AU:
                    switch (profile.ProductCode)
                    {
                        case ProductCode.PT:
                            break;
                        case ProductCode.MD:
                            break;
                        case ProductCode.PA:
                            break;
                        case ProductCode.AB:
                            toolsMenuVsVisible[ToolsImportAssistMenu.ReceivePayment] = false;
                            break;
                    }

                    break;
                case ComplianceRegion.NZ:
                    // As in the Tools menu builder, NZ has no product switch here, so every NZ
                    // product code loses ReceivePayment.
                    toolsMenuVsVisible[ToolsImportAssistMenu.ReceivePayment] = false;
                    break;
            }

            return toolsMenuVsVisible;
        }
    }
}
