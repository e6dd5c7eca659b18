/*
 * Reads and writes the template hash manifest, a JSON array of InstallFileInfo entries with
 * camelCase names. In memory the manifest is a dictionary keyed by file name. Loading returns an
 * empty dictionary when the file is missing or unreadable, unless the caller asks for the
 * exception. Saving reports failure by returning false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles
{
    internal class FileHashSerializer : IFileHashSerializer
    {
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), Utilities.Logging.LogManager.GetCurrentClassLogger());
        private readonly IFileSystem _fileSystem;
        
        public FileHashSerializer(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        /// <summary>
        /// Defaults throwOnFailure to false, so load errors are only logged.
        /// </summary>
        public Dictionary<string, InstallFileInfo> LoadFromFile(string fileName)
        {
            return LoadFromFile(fileName, false);
        }

        public Dictionary<string, InstallFileInfo> LoadFromFile(string fileName, bool throwOnFailure)
        {
            try
            {
                // A missing file returns an empty dictionary without any log entry.
                if (_fileSystem.FileExists(fileName))
                {
                    _logger.Information("Loading hash from " + fileName);
                    using (var file = new StreamReader(_fileSystem.OpenFile(fileName)))
                    using (var reader = new JsonTextReader(file))
                    {
                        // Duplicate File values make ToDictionary throw, and a JSON null yields a
                        // null list. Both end up in the catch below like any parse error.
                        return CreateSerializer().Deserialize<List<InstallFileInfo>>(reader).ToDictionary(x => x.File);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Unable to load file hash from " + fileName, ex);
                if (throwOnFailure)
                    throw;
            }

            return new Dictionary<string, InstallFileInfo>();
        }

        public bool SaveToFile(string fileName, Dictionary<string, InstallFileInfo> data)
        {
            return SaveToFile(fileName, data, false);
        }

        /// <summary>
        /// Only the dictionary values are written; the keys are rebuilt from each entry's File when
        /// loading.
        /// </summary>
        public bool SaveToFile(string fileName, Dictionary<string, InstallFileInfo> data, bool refuseReparsePoints)
        {
            try
            {
                // This branch renders the whole JSON into memory first and hands it to
                // WriteFileNoFollow as one string, while the other branch streams into CreateFile.
                if (refuseReparsePoints)
                {
                    var sb = new StringWriter();
                    using (var writer = new JsonTextWriter(sb))
                    {
                        CreateSerializer().Serialize(writer, data.Values);
                    }

                    _fileSystem.WriteFileNoFollow(fileName, sb.ToString());
                }
                else
                {
                    using (var file = new StreamWriter(_fileSystem.CreateFile(fileName)))
                    using (var writer = new JsonTextWriter(file))
                    {
                        CreateSerializer().Serialize(writer, data.Values);
                    }
                }

                _logger.Information("Saving hash to " + fileName);
                // The log line and true come only after writing finished without throwing.
                return true;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("Unable to save file hash to " + fileName, ex);
                return false;
            }
        }

        private static JsonSerializer CreateSerializer()
        {
            // camelCase names put "hash" and "file" in the JSON; a new serializer is built for
            // each call.
            return new JsonSerializer()
            {
                Formatting = Formatting.Indented,
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
            };
        }
    }
}
