// Stand-in for the cloud services: one online company file, kept as a JSON document.
using System;
using System.Collections.Generic;

namespace Cloud
{
    public class CompanyFileDocument
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The data file's own GUID, kept when the file is backed up and restored.
        /// </summary>
        public Guid DataFileGuid { get; set; }

        public string DisplayName { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// The client version that the file was last opened with, as major.minor (e.g. "2026.1").
        /// </summary>
        public string Version { get; set; }

        public string ProductCode { get; set; }

        public string ComplianceRegion { get; set; }

        public string SerialNumber { get; set; }

        public bool IsOnline { get; set; } = true;

        public Dictionary<string, string> Preferences { get; set; } = new Dictionary<string, string>();

        public List<CompanyFileUser> Users { get; set; } = new List<CompanyFileUser>();
    }
}
