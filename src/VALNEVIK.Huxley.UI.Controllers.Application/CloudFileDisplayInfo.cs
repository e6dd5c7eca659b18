namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// What the cloud tells of an online company file before it is opened.
    /// </summary>
    public class CloudFileDisplayInfo
    {
        public string CompanyFileUri { get; set; }

        public string DisplayName { get; set; }
    }
}
