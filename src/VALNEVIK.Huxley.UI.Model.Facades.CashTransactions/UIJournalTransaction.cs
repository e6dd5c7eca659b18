namespace VALNEVIK.Huxley.UI.Model.Facades.CashTransactions
{
    /// <summary>
    /// A journal transaction, as the banking views edit it.
    /// </summary>
    public class UIJournalTransaction
    {
    }
}
