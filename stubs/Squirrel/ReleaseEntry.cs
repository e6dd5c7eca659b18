// Stand-in for Squirrel's release entry: one line of a RELEASES file, "SHA1 filename size", where
// the file name is "<package>-<version>[-full|-delta].nupkg".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Squirrel
{
    public class ReleaseEntry
    {
        private static readonly Regex FileNameRegex = new Regex(
            @"^(?<name>.+?)-(?<version>\d+(?:\.\d+)*(?:-[0-9A-Za-z.]+?)??)(?<kind>-full|-delta)?\.nupkg$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        public ReleaseEntry(string sha1, string filename, long filesize)
        {
            var match = FileNameRegex.Match(filename);
            if (!match.Success)
                throw new FormatException("Not a release package file name: " + filename);

            SHA1 = sha1;
            Filename = filename;
            Filesize = filesize;
            PackageName = match.Groups["name"].Value;
            Version = new SemanticVersion(match.Groups["version"].Value);
            IsDelta = string.Equals(match.Groups["kind"].Value, "-delta", StringComparison.OrdinalIgnoreCase);
        }

        public string SHA1 { get; }

        public string Filename { get; }

        public long Filesize { get; }

        public string PackageName { get; }

        public SemanticVersion Version { get; }

        public bool IsDelta { get; }

        /// <summary>
        /// Feed entries name files beside the RELEASES file, so there is no separate base URL.
        /// </summary>
        public string BaseUrl => string.Empty;

        public string EntryAsString => $"{SHA1} {Filename} {Filesize.ToString(CultureInfo.InvariantCulture)}";

        /// <summary>
        /// Blank lines and lines starting with '#' are skipped; a malformed line throws.
        /// </summary>
        public static IEnumerable<ReleaseEntry> ParseReleaseFile(string fileContents)
        {
            if (string.IsNullOrWhiteSpace(fileContents))
                return Enumerable.Empty<ReleaseEntry>();

            return fileContents.TrimStart('\uFEFF')
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(ParseReleaseEntry)
                .ToList();
        }

        public static ReleaseEntry ParseReleaseEntry(string entry)
        {
            var parts = entry.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 3)
                throw new FormatException("A RELEASES line must read 'SHA1 filename size': " + entry);

            // Any first field is taken as the hash here, while Squirrel's parser accepts only a
            // 40-digit hexadecimal SHA1.
            return new ReleaseEntry(parts[0], parts[1], long.Parse(parts[2], CultureInfo.InvariantCulture));
        }

        internal static List<ReleaseEntry> ReadReleaseFile(string path)
        {
            return File.Exists(path) ? ParseReleaseFile(File.ReadAllText(path)).ToList() : new List<ReleaseEntry>();
        }

        internal static void WriteReleaseFile(IEnumerable<ReleaseEntry> entries, string path)
        {
            File.WriteAllLines(path, entries.OrderBy(e => e.Version).Select(e => e.EntryAsString));
        }
    }
}
