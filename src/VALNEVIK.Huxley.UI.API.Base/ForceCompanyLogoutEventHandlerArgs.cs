using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public class ForceCompanyLogoutEventHandlerArgs : EventArgs
    {
        public ForceCompanyLogoutEventHandlerArgs(string companyFileToOpen)
        {
            CompanyFileToOpen = companyFileToOpen;
        }

        /// <summary>The company file to log in to again after the logout.</summary>
        public string CompanyFileToOpen { get; }
    }
}
