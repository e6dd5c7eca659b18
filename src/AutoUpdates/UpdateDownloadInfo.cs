/*
 * Immutable result of a downloaded update: its version string, package size and download time.
 */
namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class UpdateDownloadInfo
    {
        public readonly string DownloadedVersion;
        public readonly long PackageSize;
        public readonly double TimeToDownload;

        public UpdateDownloadInfo(string downloadedVersion, long packageSize, double timeToDownload)
        {
            DownloadedVersion = downloadedVersion;
            PackageSize = packageSize;
            TimeToDownload = timeToDownload;
        }

        /// <summary>
        /// Builds a fresh instance on each access, with an empty version and zero size and time.
        /// </summary>
        public static UpdateDownloadInfo Empty => new UpdateDownloadInfo("", 0L, 0);
    }
}
