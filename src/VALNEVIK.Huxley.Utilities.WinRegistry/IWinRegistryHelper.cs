using System;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Utilities.WinRegistry
{
    /// <summary>
    /// The values that the installers of the client leave in the registry.
    /// </summary>
    public interface IWinRegistryHelper
    {
        /// <summary>A value of the per-user client installer for the major.minor version.</summary>
        string GetClientInstallerClientValue(string name, string defaultValue, string majorMinorVersion);

        /// <summary>A value of the full (machine) installer for the major.minor version.</summary>
        string GetFullInstallerClientValue(string name, string defaultValue, string majorMinorVersion);

        HashSet<Version> GetClientInstallerClientVersions(Version applicationVersion);

        HashSet<Version> GetFullInstallerClientVersions(Version applicationVersion);

        HashSet<Version> GetEarlierInstalledClientVersions();
    }
}
