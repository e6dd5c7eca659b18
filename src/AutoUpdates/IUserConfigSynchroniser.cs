namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IUserConfigSynchroniser
    {
        /// <summary>
        /// Brings the previous version's user settings into this version.
        /// </summary>
        bool Sync();
    }
}
