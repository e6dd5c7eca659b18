/*
 * Contract for installing and uninstalling against a given Version.
 */
using System;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAdminSetupAction
    {
        void Install(Version version);
        void UnInstall(Version version);
    }
}
