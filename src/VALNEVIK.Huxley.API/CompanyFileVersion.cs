using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// The version that a company file was last written by, and the product it is licensed for.
    /// </summary>
    public class CompanyFileVersion
    {
        public int VersionMajor => SchemaVersion.Major;

        public int VersionMinor => SchemaVersion.Minor;

        public Version SchemaVersion { get; set; }

        public IUIProductProfile ProductProfile { get; set; }

        /// <summary>From the version, product code and region a company file document stores.</summary>
        public static CompanyFileVersion Parse(string version, string productCode, string complianceRegion)
        {
            Enum.TryParse(productCode, true, out ProductCode product);
            Enum.TryParse(complianceRegion, true, out ComplianceRegion region);
            return new CompanyFileVersion
            {
                SchemaVersion = Version.Parse(version),
                ProductProfile = new UIProductProfile(region, product)
            };
        }
    }
}
