namespace VALNEVIK.Huxley.API.Enums
{
    /// <summary>
    /// What the documents in the In Tray are turned into.
    /// </summary>
    public enum InTrayDocumentType
    {
        Purchase,
        SpendMoney
    }
}
