// Stand-in for the cloud services: the online company-file library, one JSON document a file
// in the folder <CloudFolder>/CompanyFiles. An offline company file is the same document in a
// file of its own (*.myox), and a backup is a zip file holding the document.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;

namespace Cloud
{
    public class CompanyFileStore
    {
        private const string Extension = ".json";
        private const string BackupEntryName = "CompanyFile.json";

        public CompanyFileStore()
            : this(Path.Combine(CloudSettings.Folder, "CompanyFiles"))
        {
        }

        public CompanyFileStore(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; }

        public IList<CompanyFileDocument> List()
        {
            if (!Directory.Exists(Folder))
            {
                return new List<CompanyFileDocument>();
            }

            return Directory.GetFiles(Folder, "*" + Extension)
                .Select(Read)
                .OrderBy(d => d.DisplayName, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Null when the library holds no file of that id.
        /// </summary>
        public CompanyFileDocument Get(Guid id)
        {
            var path = PathOf(id);
            return File.Exists(path) ? Read(path) : null;
        }

        public void Save(CompanyFileDocument document)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(PathOf(document.Id), JsonConvert.SerializeObject(document, Formatting.Indented));
        }

        /// <summary>
        /// Adds a new file to the library under a new id (and a new data-file GUID when it has none).
        /// </summary>
        public CompanyFileDocument Create(CompanyFileDocument document)
        {
            document.Id = Guid.NewGuid();
            if (document.DataFileGuid == Guid.Empty)
            {
                document.DataFileGuid = Guid.NewGuid();
            }

            Save(document);
            return document;
        }

        /// <summary>
        /// Writes a backup of a company file (online or offline) to backupPath, a zip file.
        /// </summary>
        public static void WriteBackup(CompanyFileDocument document, string backupPath)
        {
            using (var zip = ZipFile.Open(backupPath, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry(BackupEntryName).Open()))
            {
                writer.Write(JsonConvert.SerializeObject(document, Formatting.Indented));
            }
        }

        /// <summary>
        /// The company file that a backup holds; InvalidDataException when the file is no backup.
        /// </summary>
        public static CompanyFileDocument ReadBackup(string backupPath)
        {
            using (var zip = ZipFile.OpenRead(backupPath))
            {
                var entry = zip.GetEntry(BackupEntryName) ?? throw new InvalidDataException(backupPath + " is not a company file backup.");
                using (var reader = new StreamReader(entry.Open()))
                {
                    return JsonConvert.DeserializeObject<CompanyFileDocument>(reader.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// Reads an offline company file; IOException when the document is marked online, since an
        /// online file is no file on this computer.
        /// </summary>
        public static CompanyFileDocument ReadFile(string path)
        {
            var document = Read(path);
            return document != null && document.IsOnline ? throw new IOException(path + " is an online company file, not a file on this computer.") : document;
        }

        /// <summary>
        /// Writes an offline company file, replacing what the path held.
        /// </summary>
        public static void WriteFile(string path, CompanyFileDocument document)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(document, Formatting.Indented));
        }

        private string PathOf(Guid id) => Path.Combine(Folder, id.ToString("D") + Extension);

        private static CompanyFileDocument Read(string path)
        {
            return JsonConvert.DeserializeObject<CompanyFileDocument>(File.ReadAllText(path));
        }
    }
}
