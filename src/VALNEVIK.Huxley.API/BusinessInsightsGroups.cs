namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// The groups that the analyses report on.
    /// </summary>
    public enum BusinessInsightsGroups
    {
        Supplier,
        Customer,
        Account,
        Job,
        DetailedAccount,
        Sale,
        Cash
    }
}
