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

        /// <summary>
        /// The user's role; a "Restricted" role may use the file in the browser only, not in the
        /// desktop client.
        /// </summary>
        public string Role { get; set; }
    }
}
