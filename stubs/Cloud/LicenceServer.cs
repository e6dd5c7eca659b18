// Stand-in for the licence and activation server. It can't be reached from here, so it refuses
// every activation and confirmation.
using System;

namespace Cloud
{
    public class LicenceServer
    {
        public const string RefusedMessage = "The licence server could not activate this company file.";

        /// <summary>
        /// Always false, with RefusedMessage.
        /// </summary>
        public bool Activate(string serialNumber, Guid dataFileGuid, out string message)
        {
            message = RefusedMessage;
            return false;
        }
    }
}
