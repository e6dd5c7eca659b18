namespace VALNEVIK.Huxley.UI.Framework.Constants
{
    /// <summary>
    /// The keys of the values kept in a login's session store.
    /// </summary>
    public static class StoreKeys
    {
        public const string LastUsedReportGroup = "LastUsedReportGroup";
    }
}
