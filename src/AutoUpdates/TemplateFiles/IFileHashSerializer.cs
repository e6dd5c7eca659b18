/*
 * Loads and saves the per-file hash records, keyed by file name, that template-file copying tracks
 * in its hash file.
 */
using System.Collections.Generic;

namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public interface IFileHashSerializer
    {
        /// <summary>
        /// The saved hashes, keyed by file name.
        /// </summary>
        Dictionary<string, InstallFileInfo> LoadFromFile(string fileName);
        /// <summary>
        /// Overload that lets the caller choose whether a failed load throws.
        /// </summary>
        Dictionary<string, InstallFileInfo> LoadFromFile(string fileName, bool throwOnFailure);
        bool SaveToFile(string fileName, Dictionary<string, InstallFileInfo> data);
        /// <summary>
        /// Overload that chooses whether reparse points are refused when writing; the bool reports
        /// whether the save succeeded.
        /// </summary>
        bool SaveToFile(string fileName, Dictionary<string, InstallFileInfo> data, bool refuseReparsePoints);
    }
}
