namespace VALNEVIK.Huxley.UI.API.Enums
{
    /// <summary>
    /// Where the open company file lives, as the status strip shows it.
    /// </summary>
    public enum CompanyFileType
    {
        None = 0,
        OfflineDataFile = 1,
        OnlineDataFile = 2,
        Unknown = 3
    }
}
