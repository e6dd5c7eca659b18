/*
 * Keeps the recently opened company files as an indented JSON list in one file under the global
 * local app folder, reached through one lazily created instance. Every read parses the whole file
 * again. Add and UpdateCompanyFileName read the list, change it in memory and write all of it
 * back, under one static lock. I/O, access-rights and JSON errors on reading, and I/O and
 * access-rights errors on saving, are logged as warnings and become an empty list or a skipped
 * save, so callers never see those exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Welcome;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// The company files most recently opened, newest first, kept in MRU.json in the user's local
    /// data folder.
    /// </summary>
    public class MRUManager
    {
        private const int MaximumEntries = 10;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Guards both instance creation and file access; C# locks are reentrant, so Add can call
        /// GetCompanyFiles while already holding it.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static MRUManager _instance;
        private readonly string _path;

        private MRUManager(string path)
        {
            _path = path;
        }

        public static MRUManager GetInstance()
        {
            lock (SyncRoot)
            {
                return _instance ?? (_instance = new MRUManager(Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global), "MRU.json")));
            }
        }

        /// <summary>
        /// The application argument is not used; every caller gets the same instance.
        /// </summary>
        public static MRUManager GetInstance(IUIApplication application)
        {
            return GetInstance();
        }

        /// <summary>The recently used files, newest first.</summary>
        public IList<CompanyFileInformation> GetCompanyFiles()
        {
            lock (SyncRoot)
            {
                try
                {
                    // A missing file and a file holding JSON null both yield an empty list.
                    return File.Exists(_path)
                        ? JsonConvert.DeserializeObject<List<CompanyFileInformation>>(File.ReadAllText(_path)) ?? new List<CompanyFileInformation>()
                        : new List<CompanyFileInformation>();
                }
                catch (Exception ex) when (ex is IOException || ex is JsonException || ex is UnauthorizedAccessException)
                {
                    Logger.WarningException("The recently used company files could not be read.", ex);
                    return new List<CompanyFileInformation>();
                }
            }
        }

        /// <summary>Puts the file first, replacing an older entry for the same file.</summary>
        public void Add(CompanyFileInformation companyFile)
        {
            lock (SyncRoot)
            {
                // Drops any older entry whose name matches ignoring case, so "Books" and "BOOKS"
                // count as one file.
                var files = GetCompanyFiles().Where(f => !string.Equals(f.CompanyFileName, companyFile.CompanyFileName, StringComparison.OrdinalIgnoreCase)).ToList();
                files.Insert(0, companyFile);
                // Example: ten stored entries plus one new file make eleven, and the oldest is cut
                // off.
                Save(files.Take(MaximumEntries).ToList());
            }
        }

        /// <summary>Renames the entry of a file that has moved, for example after a restore.</summary>
        public void UpdateCompanyFileName(string oldCompanyFileName, string newCompanyFileName)
        {
            lock (SyncRoot)
            {
                var files = GetCompanyFiles();
                // Every matching entry is renamed in place and keeps its position; the list is
                // saved even when nothing matched.
                foreach (var file in files.Where(f => string.Equals(f.CompanyFileName, oldCompanyFileName, StringComparison.OrdinalIgnoreCase)))
                {
                    file.CompanyFileName = newCompanyFileName;
                }

                Save(files);
            }
        }

        private void Save(IList<CompanyFileInformation> files)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                File.WriteAllText(_path, JsonConvert.SerializeObject(files, Formatting.Indented));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Logger.WarningException("The recently used company files could not be saved.", ex);
            }
        }
    }
}
