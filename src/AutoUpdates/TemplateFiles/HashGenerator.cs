/*
 * Produces a file's SHA-1 as uppercase hex, reading through IFileSystem. A private helper lists
 * the files matching a filter in a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    public class HashGenerator : IHashGenerator
    {
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());
        private readonly IFileSystem _fileSystem;

        public HashGenerator(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        public string GenerateFileHash(string filePath)
        {
            try
            {
                _logger.Debug("Generating hash for " + filePath);
                using (var sha1 = SHA1.Create())
                using (var fileStream = _fileSystem.OpenFile(filePath))
                {
                    // BitConverter gives dash-separated pairs such as "0A-1B"; removing the dashes
                    // leaves 40 hex characters, so bytes 0A 1B become "0A1B".
                    return BitConverter.ToString(sha1.ComputeHash(fileStream)).Replace("-", "");
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Unable to generate hash for " + filePath, ex);
            }

            // Any failure is logged and gives an empty string instead of a hash.
            return "";
        }

        private IEnumerable<string> GetFiles(string dirPath, string filter)
        {
            try
            {
                // Missing or inaccessible folders yield an empty array, while other exceptions
                // propagate.
                return _fileSystem.GetFiles(dirPath, filter, false);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (DirectoryNotFoundException)
            {
            }

            return new string[0];
        }
    }
}
