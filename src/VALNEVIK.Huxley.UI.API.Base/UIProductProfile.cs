using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The region and product that a company file is licensed for.
    /// </summary>
    public class UIProductProfile : IUIProductProfile
    {
        public UIProductProfile(ComplianceRegion complianceRegion, ProductCode productCode)
        {
            ComplianceRegion = complianceRegion;
            ProductCode = productCode;
        }

        public ComplianceRegion ComplianceRegion { get; }

        public ProductCode ProductCode { get; }
    }
}
