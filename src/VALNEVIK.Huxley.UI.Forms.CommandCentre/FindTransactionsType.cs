namespace VALNEVIK.Huxley.UI.Forms.CommandCentre
{
    /// <summary>
    /// The tab that Find Transactions opens on.
    /// </summary>
    public enum FindTransactionsType
    {
        Account,
        Sale,
        Purchase,
        Payroll,
        Item,
        Card
    }
}
