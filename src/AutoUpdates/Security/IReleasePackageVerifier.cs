using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates.Security
{
    public interface IReleasePackageVerifier
    {
        /// <summary>
        /// Checks that the package at path may be trusted.
        /// </summary>
        Task<VerificationResult> VerifyRelease(string path);
    }
}
