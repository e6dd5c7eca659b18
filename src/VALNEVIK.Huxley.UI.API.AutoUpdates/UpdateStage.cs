namespace VALNEVIK.Huxley.UI.API.AutoUpdates
{
    /// <summary>
    /// The stage of an update cycle, as reported in its progress and its failures.
    /// </summary>
    public enum UpdateStage
    {
        None,
        CheckingForUpdates,
        Downloading,
        Applying,
        Installing,
        Completed,
        Failed
    }
}
