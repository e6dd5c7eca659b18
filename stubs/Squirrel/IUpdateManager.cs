// Stand-in for Squirrel's update manager interface: check a feed, download, apply and register the
// install.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace Squirrel
{
    public interface IUpdateManager : IDisposable
    {
        Task<UpdateInfo> CheckForUpdate(bool ignoreDeltaUpdates = false, Action<int> progress = null);

        Task DownloadReleases(IEnumerable<ReleaseEntry> releasesToDownload, Action<int> progress = null);

        /// <summary>
        /// Returns the folder that the release was applied to.
        /// </summary>
        Task<string> ApplyReleases(UpdateInfo updateInfo, Action<int> progress = null);

        Task<RegistryKey> CreateUninstallerRegistryEntry(bool machineWide);

        /// <summary>
        /// The version of the running app folder (app-&lt;version&gt;), or null outside an install.
        /// </summary>
        SemanticVersion CurrentlyInstalledVersion();
    }
}
