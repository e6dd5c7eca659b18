using System.Linq;
using System.Net.NetworkInformation;

namespace VALNEVIK.Huxley.UI.Framework.Utilities
{
    /// <summary>
    /// The physical address of the machine's first working network interface other than loopback.
    /// </summary>
    public class MacAddress
    {
        public string Get()
        {
            var networkInterface = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                .FirstOrDefault(n => n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return networkInterface?.GetPhysicalAddress().ToString() ?? string.Empty;
        }
    }
}
