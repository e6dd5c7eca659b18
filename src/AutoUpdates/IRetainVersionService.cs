/*
 * Keeps an older version runnable beside the latest one. It offers this as one call,
 * RetainVersion, and as separate steps whose names follow the retain steps of
 * RetainOldVersionProcessValue: package extraction, registry key and app config.
 */
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetainVersionService
    {
        /// <summary>
        /// Keeps appToRetain runnable beside latestApp.
        /// </summary>
        Task RetainVersion(HuxleyVersion appToRetain, HuxleyVersion latestApp);
        Task BackUpLatestHuxleyVersion();
        void CreateRegistry(HuxleyVersion version);
        Task ExtractNugetPackageAndCopyToRetainLocation(HuxleyVersion version);
        void UpdateRetainedVersionAppConfig(HuxleyVersion version);
        Task RemoveRetainedVersionResources(HuxleyVersion version);
        bool IsPackageAndReleasesFileCorrect(HuxleyVersion version);
    }
}
