namespace VALNEVIK.Huxley.UI.API.AutoUpdates
{
    public interface IAutoUpdatedVersionProvider
    {
        /// <summary>
        /// The version that the last applied update installed; null until an update is applied.
        /// </summary>
        HuxleyVersion UpdatedVersion { get; }
    }
}
