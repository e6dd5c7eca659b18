namespace VALNEVIK.Huxley.UI.Model.Facades.Company
{
    /// <summary>
    /// The company that a company file keeps the books of.
    /// </summary>
    public class UICompany
    {
        public string CompanyName { get; set; }
    }
}
