using System;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.API.Services.CompanyFile
{
    /// <summary>
    /// Checks that an offline company file is activated. The documents keep no activation, so the
    /// licence server is asked each time the file opens.
    /// </summary>
    public class CompanyFileActivationChecker
    {
        private readonly ICompanyLicence _licence;
        private readonly IMessageBoxAlert _messageBoxAlert;
        private readonly string _companyFileDisplayName;
        private readonly Cloud.LicenceServer _licenceServer;

        public CompanyFileActivationChecker(ICompanyLicence licence, IUIViewPresenter viewPresenter, IMessageBoxAlert messageBoxAlert, string companyFileDisplayName, Cloud.LicenceServer licenceServer, ICompanyPreferences companyPreferences)
        {
            _licence = licence;
            _messageBoxAlert = messageBoxAlert;
            _companyFileDisplayName = companyFileDisplayName;
            _licenceServer = licenceServer;
        }

        /// <summary>
        /// True when the licence server activates the file; otherwise the user is told that it
        /// opens read-only.
        /// </summary>
        public bool CheckActivation()
        {
            if (_licenceServer.Activate(_licence?.SerialNumber, _licence?.DataFileGuid ?? Guid.Empty, out var message))
            {
                return true;
            }

            _messageBoxAlert.Show(
                MessageBoxAlertType.Warning,
                message + "\r\n\r\n" + _companyFileDisplayName + " opens read-only until it is activated (Help > Activate your Company File).",
                "Company file not activated",
                MessageBoxAlertButtons.OK);
            return false;
        }
    }
}
