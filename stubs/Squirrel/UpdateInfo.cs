// Stand-in for Squirrel's update check result.
using System.Collections.Generic;

namespace Squirrel
{
    public class UpdateInfo
    {
        public UpdateInfo(ReleaseEntry currentlyInstalledVersion, ReleaseEntry futureReleaseEntry, List<ReleaseEntry> releasesToApply)
        {
            CurrentlyInstalledVersion = currentlyInstalledVersion;
            FutureReleaseEntry = futureReleaseEntry;
            ReleasesToApply = releasesToApply;
        }

        /// <summary>
        /// The newest full package in the install's own RELEASES file; null on a first install.
        /// </summary>
        public ReleaseEntry CurrentlyInstalledVersion { get; }

        /// <summary>
        /// The newest full package of the feed.
        /// </summary>
        public ReleaseEntry FutureReleaseEntry { get; }

        /// <summary>
        /// Empty when the install is up to date.
        /// </summary>
        public List<ReleaseEntry> ReleasesToApply { get; }
    }
}
