/*
 * Locates and writes Squirrel shell link files. ShortcutFactory uses it to name each location's
 * link, to find the links that point at a target, and to save them.
 */
using System.Collections.Generic;
using Squirrel.Shell;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IShellLink
    {
        /// <summary>
        /// The link file for one location.
        /// </summary>
        string GetLinkTarget(ShortcutLocation location, ShellLinkInfo link, string folderPath = "", bool createDirectory = true);
        List<string> GetLinksFromTarget(ShortcutLocation location, ShellLinkInfo link);
        void Save(ShellLink shellLink, string linkFile);
    }
}
