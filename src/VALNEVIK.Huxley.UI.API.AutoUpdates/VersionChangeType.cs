namespace VALNEVIK.Huxley.UI.API.AutoUpdates
{
    /// <summary>
    /// The most significant version part that an update changes.
    /// </summary>
    public enum VersionChangeType
    {
        None,
        Major,
        Minor,
        Build,
        Revision
    }
}
