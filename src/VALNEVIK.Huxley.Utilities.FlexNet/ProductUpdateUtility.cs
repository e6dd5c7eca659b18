namespace VALNEVIK.Huxley.Utilities.FlexNet
{
    /// <summary>
    /// Checks for updates through the installer-based update agent.
    /// </summary>
    public class ProductUpdateUtility
    {
        /// <summary>No update agent is installed beside this client, so the check cannot start.</summary>
        public bool CheckForUpdates()
        {
            return false;
        }
    }
}
