namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// The steps of retaining an older version, in order. The names are saved with a failed
    /// retain and name the step that a retry resumes from.
    /// </summary>
    public enum RetainOldVersionProcessValue
    {
        NugetPackageExtraction,
        UpdateRegistryKey,
        UpdateAppConfig
    }
}
