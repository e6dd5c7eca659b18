/*
 * Settable settings for an update helper: an updates location, a delta-updates flag and a release
 * package verifier.
 */
using VALNEVIK.Huxley.Application.AutoUpdates.Security;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAutoUpdateHelperConfig
    {
        string UpdatesLocation { get; set; }
        bool GetDeltaUpdates { get; set; }
        IReleasePackageVerifier Verifier { get; set; }
    }
}
