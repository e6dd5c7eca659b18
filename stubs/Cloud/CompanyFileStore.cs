// Stand-in for the cloud services: the online company-file library, one JSON document a file
// in the folder <CloudFolder>/CompanyFiles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Cloud
{
    public class CompanyFileStore
    {
        private const string Extension = ".json";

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

        public bool Delete(Guid id)
        {
            var path = PathOf(id);
            if (!File.Exists(path))
            {
                return false;
            }

            File.Delete(path);
            return true;
        }

        /// <summary>
        /// Writes a copy of the file to backupPath.
        /// </summary>
        public void Backup(Guid id, string backupPath)
        {
            var document = Get(id) ?? throw new FileNotFoundException("No company file " + id, PathOf(id));
            File.WriteAllText(backupPath, JsonConvert.SerializeObject(document, Formatting.Indented));
        }

        /// <summary>
        /// Restores a backup into a new online file of the library, named displayName.
        /// </summary>
        public CompanyFileDocument Restore(string backupPath, string displayName)
        {
            var document = Read(backupPath);
            document.DisplayName = displayName ?? document.DisplayName;
            document.IsOnline = true;
            return Create(document);
        }

        private string PathOf(Guid id) => Path.Combine(Folder, id.ToString("D") + Extension);

        private static CompanyFileDocument Read(string path)
        {
            return JsonConvert.DeserializeObject<CompanyFileDocument>(File.ReadAllText(path));
        }
    }
}
