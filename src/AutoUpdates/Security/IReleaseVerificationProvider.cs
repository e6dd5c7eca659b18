using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates.Security
{
    public interface IReleaseVerificationProvider
    {
        /// <summary>
        /// One check of a package; a verifier runs several in turn.
        /// </summary>
        Task<VerificationResult> GetTrustResult(string path);
    }
}
