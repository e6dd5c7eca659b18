// Stand-in for the cloud services: a user of a company file.
using System.Collections.Generic;

namespace Cloud
{
    public class CompanyFileUser
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// SystemEntitlementId names that the user holds.
        /// </summary>
        public List<string> Entitlements { get; set; } = new List<string>();
    }
}
