/*
 * Tests the menu visibility maps that MDIFactory builds from a product profile. Each map is keyed
 * by menu entry with a bool for visible. The tests compare the sorted names of entries whose value
 * is false with expected lists for a given region and product. Profile is a minimal
 * IUIProductProfile carrying only a region and a product code.
 */
using System;
using System.Collections;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class MDIFactoryTests
    {
        private sealed class Profile : IUIProductProfile
        {
            public Profile(ComplianceRegion region, ProductCode product)
            {
                ComplianceRegion = region;
                ProductCode = product;
            }

            public ComplianceRegion ComplianceRegion { get; }
            public ProductCode ProductCode { get; }
        }

        /// <summary>
        /// Works through the non-generic IDictionary so that any map type fits. It keeps keys whose
        /// value is false and sorts them by name, so the map's own order doesn't matter.
        /// </summary>
        private static string[] Hidden(IDictionary map) =>
            map.Keys.Cast<object>().Where(k => !(bool)map[k]).Select(k => k.ToString()).OrderBy(k => k).ToArray();

        [Fact]
        public void MapsHideWhatTheRulesSayForRegionAndProduct()
        {
            var auBasics = new Profile(ComplianceRegion.AU, ProductCode.AB);
            var nzPremier = new Profile(ComplianceRegion.NZ, ProductCode.MD);

            // AU with AB hides four file entries, including StartAPayrollYear.
            Assert.Equal(new[] { "ActiveWorkStations", "OptimiseCompanyFile", "StartAPayrollYear", "VerifyCompanyFile" },
                Hidden((IDictionary)MDIFactory.GetFileMenuVisibleList(auBasics)));
            Assert.Equal(new[] { "EmploymentClassifications", "Locations", "PayrollCategories", "Separator2", "SuperannuationFunds" },
                Hidden((IDictionary)MDIFactory.GetListsMenuVisibleList(nzPremier)));
            Assert.Equal(new[] { "Payroll" }, Hidden((IDictionary)MDIFactory.GetCommandCentresMenuVisibleList(nzPremier)));
        }

        [Fact]
        public void RegionRulesCoverProductsNoCaseNamesAndOtherRegionsHideOnlyTheCommonEntries()
        {
            // An NZ profile with PreSetup hides Payroll just as MD does, so the region's rule
            // applies whatever the product.
            Assert.Equal(new[] { "Payroll" },
                Hidden((IDictionary)MDIFactory.GetCommandCentresMenuVisibleList(new Profile(ComplianceRegion.NZ, ProductCode.PreSetup))));
            // CA hides only VerifyCompanyFile, an entry the AU case also hides.
            Assert.Equal(new[] { "VerifyCompanyFile" },
                Hidden((IDictionary)MDIFactory.GetFileMenuVisibleList(new Profile(ComplianceRegion.CA, ProductCode.AB))));
        }

        [Fact]
        public void AMapIsNullForNoProfileAndOtherwiseHoldsEveryEntryOfItsMenu()
        {
            // A null profile gives a null map, not an empty one.
            Assert.Null(MDIFactory.GetFileMenuVisibleList(null));
            // The setup map holds one entry for each SetupMenu value, hidden or not.
            Assert.Equal(Enum.GetValues(typeof(SetupMenu)).Length,
                MDIFactory.GetSetupMenuVisibleList(new Profile(ComplianceRegion.AU, ProductCode.MD)).Count);
        }
    }
}
