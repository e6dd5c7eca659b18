namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// How a company file's version compares with the client's.
    /// </summary>
    public enum VersionCompare
    {
        EqualsAppVersion,
        LessThanAppVersion,
        GreaterThanAppVersion
    }
}
