using System.Threading.Tasks;

namespace VALNEVIK.Huxley.Application.AutoUpdates.Common
{
    public interface ISquirrelPackageExtractor
    {
        /// <summary>
        /// Extracts the package's application files into the destination folder.
        /// </summary>
        Task ExtractAsync(string packageLocation, string destinationLocation);
    }
}
