/*
 * A mutable record of where a restore put a company file: online or local, the old and new file
 * ids, the file and folder paths, the server address and locator port. Every property is a plain
 * auto-property with no checks or defaults, and no property depends on another.
 */
using System;

namespace VALNEVIK.Huxley.API.Core
{
    /// <summary>
    /// Where the restore wizard restored a backup to.
    /// </summary>
    public class RestoreInfo
    {
        public bool IsOnline { get; set; }

        public Guid OldCompanyFileId { get; set; }

        public Guid CompanyFileId { get; set; }

        public bool IsLocalAccessMode { get; set; }

        public string FilePath { get; set; }

        public string ServerAddress { get; set; }

        public string ServerLocatorPort { get; set; }

        public string FolderPath { get; set; }

        public string RestoreFileName { get; set; }
    }
}
