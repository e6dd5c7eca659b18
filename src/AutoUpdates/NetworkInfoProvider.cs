using System.Net.NetworkInformation;
using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class NetworkInfoProvider : INetworkInfoProvider
    {
        public bool IsInternetConnected()
        {
            bool value = false;
            try
            {
                Ping ping = new Ping();
                // The ping waits up to 3000 ms. Any exception, such as a host that cannot be
                // resolved, leaves the result false.
                PingReply pingReply = ping.Send(ConfigurationHelper.GetAppSettingStatic("InternetConnectionCheckAddress", "8.8.8.8"), 3000);
                if (pingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    value = true;
            }
            catch
            {
                //swallows all errors
            }
            return value;
        }
    }
}
