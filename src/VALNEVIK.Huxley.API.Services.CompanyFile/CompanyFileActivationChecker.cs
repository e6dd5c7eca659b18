using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.API.Services.CompanyFile
{
    /// <summary>
    /// Checks that an offline company file is activated, asking the licence server when it is not.
    /// </summary>
    public class CompanyFileActivationChecker
    {
        private readonly ICompanyLicence _licence;
        private readonly IUIViewPresenter _viewPresenter;
        private readonly IMessageBoxAlert _messageBoxAlert;
        private readonly string _companyFileDisplayName;
        private readonly Cloud.LicenceServer _licenceServer;
        private readonly ICompanyPreferences _companyPreferences;

        public CompanyFileActivationChecker(ICompanyLicence licence, IUIViewPresenter viewPresenter, IMessageBoxAlert messageBoxAlert, string companyFileDisplayName, Cloud.LicenceServer licenceServer, ICompanyPreferences companyPreferences)
        {
            _licence = licence;
            _viewPresenter = viewPresenter;
            _messageBoxAlert = messageBoxAlert;
            _companyFileDisplayName = companyFileDisplayName;
            _licenceServer = licenceServer;
            _companyPreferences = companyPreferences;
        }
    }
}
