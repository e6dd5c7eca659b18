namespace VALNEVIK.Huxley.API.Enums
{
    /// <summary>
    /// The groups of the report selection window.
    /// </summary>
    public enum ReportGroups
    {
        Accounts,
        Banking,
        Tax,
        Sales,
        TimeBilling,
        Purchases,
        Payroll,
        Inventory,
        CardFile
    }
}
