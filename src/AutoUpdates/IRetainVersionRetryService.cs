using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetainVersionRetryService
    {
        /// <summary>
        /// Resumes a failed retain of an older version.
        /// </summary>
        Task<RetainVersionRetryInfo> Retry(bool forceBackUp = false);
    }
}
