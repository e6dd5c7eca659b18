namespace VALNEVIK.Huxley.UI.Controllers.ProductMessage
{
    /// <summary>
    /// How this installation of the client is updated.
    /// </summary>
    public enum UpdateType
    {
        Unknown,
        Client,
        NonClientProduct
    }
}
