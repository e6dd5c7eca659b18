using System;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests
{
    public class UiLeafTests
    {
        [Fact]
        public void CompanyFileReferencesAreToldApart()
        {
            var id = Guid.NewGuid();
            var cloud = CompanyFileConstants.GetOnlineCompanyFileName(id);

            Assert.True(CompanyFileConstants.IsCloudFile(cloud));
            Assert.Equal(id, CompanyFileConstants.GetOnlineCompanyFileId(cloud));
            Assert.False(CompanyFileConstants.IsCloudFile("CLOUD:not-a-file-id"));
            Assert.True(CompanyFileConstants.IsNetworkModeFile("server*Clearwater.myox"));
            Assert.True(CompanyFileConstants.IsLocalAccessModeFile(@"C:\Files\Clearwater.myox"));
            Assert.False(CompanyFileConstants.IsLocalAccessModeFile(cloud));
        }

        [Fact]
        public void ResourceTextsAreFoundUnderTheirClassNames()
        {
            Assert.Equal("Close", Languages.MessageBoxAlert_Close);
            Assert.StartsWith("https://", Constants.HelpFile_VersionUpgrade);
            Assert.Equal(string.Empty, Dictionary.SupportedCultures);
        }
    }
}
