namespace VALNEVIK.Huxley.UI.Resources.Enums
{
    /// <summary>
    /// Error codes that a HuxleyApplicationException carries when a company file cannot be opened
    /// for a reason the user can act on.
    /// </summary>
    public enum ComponentErrorCode
    {
        FileCorrupted = 1001,
        FileLocked = 1002
    }
}
