/*
 * Lets the updater ask whether the machine has an internet connection.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface INetworkInfoProvider
    {
        bool IsInternetConnected();
    }
}
