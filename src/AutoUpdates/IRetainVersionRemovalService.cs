/*
 * Two clean-ups of retained older versions: a soft delete, and removal of obsolete versions.
 */
using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IRetainVersionRemovalService
    {
        Task SoftDeleteRetainedVersions();
        Task DeleteObsoleteVersions();
    }
}
