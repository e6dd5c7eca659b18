namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface INetworkLibraryInfoProvider
    {
        /// <summary>
        /// True when company files are shared from a network library.
        /// </summary>
        bool IsNetworkSetUp();
    }
}
