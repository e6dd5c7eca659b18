using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface ISetupAction
    {
        /// <summary>
        /// One per installer event for the current user; each takes the version it acts on.
        /// </summary>
        void Install(Version version);
        void UnInstall(Version version);
        void Update(Version version);
        void Obsolete(Version version);
    }
}
