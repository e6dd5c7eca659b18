/*
 * Unpacks a zip package into a destination folder on a background task. Only entries under lib and
 * one framework folder are kept, with that prefix stripped, and execution-stub files are left out.
 * Each target path must resolve inside the destination, and each write goes through the retry
 * action.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace VALNEVIK.Huxley.Application.AutoUpdates.Common
{
    public class SquirrelPackageExtractor : ISquirrelPackageExtractor
    {
        private readonly IFileSystem _fileSystem;
		private readonly IRetryAction _retryAction;

        public SquirrelPackageExtractor(IFileSystem fileSystem, IRetryAction retryAction)
        {
            _fileSystem = fileSystem;
			_retryAction = retryAction;
        }

        public Task ExtractAsync(string packageLocation, string destinationLocation)
        {
            // Matches lib, one path segment and a trailing separator of either kind. For
            // lib\net45\Templates\a.dotx it matches lib\net45\. An entry with no separator after
            // the segment does not match and is skipped.
            var libFrameWorkRegex = new Regex(@"lib[\\\/][^\\\/]*[\\\/]", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            return Task.Run(() =>
            {
                using (var archive = ZipArchive.Open(packageLocation))
                using (var reader = archive.ExtractAllEntries())
                {
                    while (reader.MoveToNextEntry())
                    {
                        // Rejoining with the platform separator gives one key form whichever slash
                        // the archive used, so the regex and Path.Combine see the same text.
                        var entry = string.Join(Path.DirectorySeparatorChar.ToString(),
                            reader.Entry.Key.Split(new char[] {'\\', '/'}));
                        if (!libFrameWorkRegex.IsMatch(entry)) continue;

                        // remove the lib/framework or lib/framework/ part
                        entry = libFrameWorkRegex.Replace(entry, "", 1);

                        // Squirrel exe stub is randomly named and then changed every time it's updated (eg CoolParent_ExecutionStub.exe)
                        // Cant be deleted before here because hash checker requires the file to exist
                        // we don't need it on the destination folder so just leave it here for the file hasher
                        if (reader.Entry.IsDirectory == false && entry.Contains("_ExecutionStub.exe"))
                            continue;

                        // After stripping, lib\net45\Templates\a.dotx becomes Templates\a.dotx.
                        // The directory entry lib/net45/ becomes empty and resolves to the
                        // destination itself, which IsInsideFolder accepts.
                        var fullTargetFile = Path.Combine(destinationLocation, entry);
                        // Entries that escape through .. segments or a rooted path fail this
                        // check, and the exception ends the whole extraction.
                        if (!IsInsideFolder(fullTargetFile, destinationLocation))
                            throw new InvalidDataException("Package entry " + reader.Entry.Key + " resolves outside the destination folder");

                        var folderPath = Path.GetDirectoryName(fullTargetFile);
                        // Creating the parent first gives a file somewhere to go even when its
                        // folder has no directory entry of its own.
                        _fileSystem.CreateDirectory(folderPath);
                        _retryAction.Retry(() =>
                        {
                            if (reader.Entry.IsDirectory)
                            {
                                _fileSystem.CreateDirectory(fullTargetFile);
                            }
                            else
                            {
                                reader.WriteEntryToFile(fullTargetFile);
                            }
                        }, 2);
                    }
                }
            });
        }

        /// <summary>
        /// Compares full paths case-insensitively with trailing separators trimmed; the path is
        /// inside if it equals the base or starts with the base plus a separator. With base C:\App,
        /// C:\App\x passes but C:\AppData\x fails, which a bare prefix test would accept. An empty
        /// base means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
