namespace VALNEVIK.Huxley.UI.API.Enums
{
    /// <summary>
    /// The working (splash) screen that the presenter shows while the client is busy.
    /// </summary>
    public enum WorkingScreen
    {
        None,
        AccountRight
    }
}
