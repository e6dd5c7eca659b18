/*
 * Read-only pair of compliance region and product code, implemented by UIProductProfile.
 */
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public interface IUIProductProfile
    {
        ComplianceRegion ComplianceRegion { get; }

        ProductCode ProductCode { get; }
    }
}
