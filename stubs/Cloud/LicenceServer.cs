// Stand-in for the licence and activation server. It can't be reached from here, so it refuses
// every activation and every entitlement.
using System;

namespace Cloud
{
    public class LicenceServer
    {
        public const string RefusedMessage = "The licence server could not activate this company file.";

        public const string EntitlementRefusedMessage = "The licence server could not confirm that {0} is entitled to use this company file.";

        /// <summary>
        /// Always false, with RefusedMessage.
        /// </summary>
        public bool Activate(string serialNumber, Guid dataFileGuid, out string message)
        {
            message = RefusedMessage;
            return false;
        }

        /// <summary>
        /// Whether the signed-in account may use the online company file. Always false, with
        /// EntitlementRefusedMessage for the account.
        /// </summary>
        public bool CheckEntitlement(string account, Guid companyFileId, out string message)
        {
            message = string.Format(EntitlementRefusedMessage, account);
            return false;
        }
    }
}
