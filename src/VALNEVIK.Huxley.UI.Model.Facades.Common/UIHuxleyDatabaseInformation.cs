namespace VALNEVIK.Huxley.UI.Model.Facades.Common
{
    /// <summary>
    /// The database that Import Assist chose.
    /// </summary>
    public class UIHuxleyDatabaseInformation
    {
        public string FormattedDataBaseInfo { get; set; }
    }
}
