using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface ISquirrelEventHandler
    {
        /// <summary>
        /// One per installer event; each takes the version being installed, updated or removed.
        /// </summary>
        void OnInitialInstall(Version version);
        void OnAppUpdate(Version version);
        void OnAppObsoleted(Version version);
        void OnAppUninstall(Version version);
        void OnFirstRun();
        void OnAdminInstall(Version version);
        void OnAdminUninstall(Version version);
    }
}
