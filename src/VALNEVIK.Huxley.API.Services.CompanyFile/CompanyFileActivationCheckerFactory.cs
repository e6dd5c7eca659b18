/*
 * Builds a CompanyFileActivationChecker for each opened company file through a delegate that is
 * supplied at construction. Whoever supplies the delegate decides how the checker is built, and
 * Create passes its six arguments on unchanged.
 */
using System;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.API.Services.CompanyFile
{
    /// <summary>
    /// Makes the activation checker for each company file that is opened.
    /// </summary>
    public class CompanyFileActivationCheckerFactory
    {
        private readonly Func<ICompanyLicence, IUIViewPresenter, IMessageBoxAlert, string, Cloud.LicenceServer, ICompanyPreferences, CompanyFileActivationChecker> _create;

        public CompanyFileActivationCheckerFactory(Func<ICompanyLicence, IUIViewPresenter, IMessageBoxAlert, string, Cloud.LicenceServer, ICompanyPreferences, CompanyFileActivationChecker> create)
        {
            // A null delegate fails here, at construction, so Create never has to check it.
            _create = create ?? throw new ArgumentNullException(nameof(create));
        }

        public CompanyFileActivationChecker Create(ICompanyLicence licence, IUIViewPresenter viewPresenter, IMessageBoxAlert messageBoxAlert, string companyFileDisplayName, Cloud.LicenceServer licenceServer, ICompanyPreferences companyPreferences)
        {
            // The arguments go to the delegate in the order of its type parameters, and nulls pass
            // through unchecked. Whatever the delegate returns, including null, is returned as it
            // is.
            return _create(licence, viewPresenter, messageBoxAlert, companyFileDisplayName, licenceServer, companyPreferences);
        }
    }
}
