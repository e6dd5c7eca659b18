namespace VALNEVIK.Huxley.UI.API.Enums
{
    /// <summary>
    /// The kind of purchase transaction that the purchases view opens on.
    /// </summary>
    public enum EnterPurchasesFormType
    {
        PurchaseOrderTransaction
    }
}
