/*
 * Implements Squirrel's IShellLink by mapping a shortcut location and link to a folder and a .lnk
 * path, finding existing .lnk files that point at a target, and saving links. The folder depends
 * on IsAllUsers for the desktop, start menu and startup folders, and on configuration for the
 * application root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Squirrel.Shell;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class ShellLinkImpl : IShellLink
    {
        private readonly IFileSystem _fileSystem;
        private const string TASKBAR_PATH = @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar";
        private readonly IConfiguration _configuration;

        public ShellLinkImpl(IFileSystem fileSystem, IConfiguration configuration)
        {
            _fileSystem = fileSystem;
            _configuration = configuration;
        }

        public string GetLinkTarget(ShortcutLocation location, ShellLinkInfo link, string folderPath = "", bool createDirectory = true)
        {
            var dir = GetShortcutDirectory(location, link, folderPath);

            // The directory is created only when asked and missing, so a later Save has somewhere
            // to write.
            if (createDirectory && !_fileSystem.DirectoryExists(dir))
                _fileSystem.CreateDirectory(dir);

            return Path.Combine(dir, link.Name + ".lnk");
        }

        /// <summary>
        /// Calls GetShortcutDirectory without a folder path, so for the start menu only Programs
        /// and the link's SubFolder are searched.
        /// </summary>
        public List<string> GetLinksFromTarget(ShortcutLocation location, ShellLinkInfo link)
        {
            var dir = GetShortcutDirectory(location, link);
            return GetShortcutsWithTarget(dir, link.Target);
        }

        private List<string> GetShortcutsWithTarget(string dir, string target)
        {
            // Loads each .lnk file in the folder as a ShellLink and keeps those whose target
            // equals the given one exactly, using the ordinal, case-sensitive String.Equals.
            return _fileSystem.GetFileInfos(dir, "*.lnk").Select(file => new ShellLink(file.FullName))
                .Where(x => x.Target.Equals(target)).Select(x => x.ShortCutFile).ToList();
        }

        /// <summary>
        /// For example, a start-menu link for all users with folderPath "F" and SubFolder "S" maps
        /// to CommonStartMenu\Programs\F\S.
        /// </summary>
        private string GetShortcutDirectory(ShortcutLocation location, ShellLinkInfo link, string folderPath = "")
        {
            switch (location)
            {
                case ShortcutLocation.Desktop:
                    return
                        Environment.GetFolderPath(
                            link.IsAllUsers ? Environment.SpecialFolder.CommonDesktopDirectory : Environment.SpecialFolder.DesktopDirectory);
                case ShortcutLocation.StartMenu:
                    return Path.Combine(Environment.GetFolderPath(
                            link.IsAllUsers
                                ? Environment.SpecialFolder.CommonStartMenu
                                : Environment.SpecialFolder.StartMenu),
                        "Programs",
                        folderPath,
                        link.SubFolder);
                case ShortcutLocation.Startup:
                    return
                        Environment.GetFolderPath(link.IsAllUsers
                            ? Environment.SpecialFolder.CommonStartup
                            : Environment.SpecialFolder.Startup);
                // Comes from configuration instead of a special folder.
                case ShortcutLocation.AppRoot:
                    return _configuration.ApplicationPath;
                case ShortcutLocation.TaskBar:
                    // Always under the current user's roaming application data, whatever
                    // IsAllUsers says.
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TASKBAR_PATH);
                // An unknown location gives an empty directory, so the link path is just the file
                // name.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace how the link is written.
        /// </summary>
        public virtual void Save(ShellLink shellLink, string linkFile) => shellLink.Save(linkFile);
    }
}
