namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Update settings, read from the application's configuration.
    /// </summary>
    public interface IConfiguration
    {
        string ApplicationPath { get; }
        bool IsAutoUpdateEnabled { get; }
        string AutoUpdateUrl { get; }
        double PollingIntervalInMinutes { get; }
        bool DeltaUpdatesEnabled { get; }
        int NotifyUserAfterApplyFailureThreshold { get; }
        int NotifyUserAfterDownloadFailureThreshold { get; }
        int NotifyUserAfterCheckFailureThreshold { get; }
        string AutoUpdateTroubleShootLink { get; }
        string ApplicationVersion { get; }
        string MsiInstallationDirectoryPrefix { get; }
        int NoOfRetainedVersions { get; }
        string VersionRetainProcessLearnMoreLink { get; }
        string AutoUpdateReleaseNotes { get; }

        /// <summary>
        /// Reads a setting from another executable's configuration; null when it is not there.
        /// </summary>
        string IsAutoUpdateRetainedOldVersion(string exePath, string key);
    }
}
