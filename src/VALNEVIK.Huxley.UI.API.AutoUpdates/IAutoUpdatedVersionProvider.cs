namespace VALNEVIK.Huxley.UI.API.AutoUpdates
{
    public interface IAutoUpdatedVersionProvider
    {
        /// <summary>
        /// The version that was running before the last applied update, and the applied one;
        /// both null until an update is applied.
        /// </summary>
        HuxleyVersion CurrentVersion { get; }
        HuxleyVersion UpdatedVersion { get; }
    }
}
