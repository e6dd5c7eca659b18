// Stand-in for Squirrel's Windows shell link (.lnk). There are no shell links off Windows, so a
// link is a small text file of this stand-in's own:
//   [ShellLink]
//   Target=<path>
//   Arguments=...  WorkingDirectory=...  IconPath=...  IconIndex=0  Description=...  AppUserModelID=...
// A file in any other format (such as a real .lnk) cannot be read and throws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Squirrel.Shell
{
    public class ShellLink
    {
        private const string Header = "[ShellLink]";

        public ShellLink()
        {
        }

        public ShellLink(string linkFile)
        {
            var lines = File.ReadAllLines(linkFile).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            if (lines.Count == 0 || lines[0] != Header)
                throw new InvalidDataException("Not a shell link file: " + linkFile);

            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in lines.Skip(1))
            {
                var separator = line.IndexOf('=');
                if (separator > 0)
                    values[line.Substring(0, separator)] = line.Substring(separator + 1);
            }

            ShortCutFile = linkFile;
            Target = Read(values, nameof(Target));
            Arguments = Read(values, nameof(Arguments));
            WorkingDirectory = Read(values, nameof(WorkingDirectory));
            IconPath = Read(values, nameof(IconPath));
            IconIndex = int.TryParse(Read(values, nameof(IconIndex)), NumberStyles.Integer, CultureInfo.InvariantCulture, out var index) ? index : 0;
            Description = Read(values, nameof(Description));
            AppUserModelID = Read(values, nameof(AppUserModelID));
        }

        public string ShortCutFile { get; private set; }

        public string Target { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public string IconPath { get; set; }

        public int IconIndex { get; set; }

        public string Description { get; set; }

        public string AppUserModelID { get; set; }

        /// <summary>
        /// Writes back to the file the link was read from or last saved to.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(ShortCutFile))
                throw new InvalidOperationException("The link has no file to save to");

            Save(ShortCutFile);
        }

        public void Save(string linkFile)
        {
            File.WriteAllLines(linkFile, new[]
            {
                Header,
                nameof(Target) + "=" + Target,
                nameof(Arguments) + "=" + Arguments,
                nameof(WorkingDirectory) + "=" + WorkingDirectory,
                nameof(IconPath) + "=" + IconPath,
                nameof(IconIndex) + "=" + IconIndex.ToString(CultureInfo.InvariantCulture),
                nameof(Description) + "=" + Description,
                nameof(AppUserModelID) + "=" + AppUserModelID
            });
            ShortCutFile = linkFile;
        }

        private static string Read(IDictionary<string, string> values, string key)
        {
            return values.TryGetValue(key, out var value) ? value : string.Empty;
        }
    }
}
