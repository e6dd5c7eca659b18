/*
 * Turns a ShellLinkInfo into shortcut files. GetLocations splits the link's Location flags into
 * single locations, and IShellLink names each location's link file. The factory then either saves
 * a Squirrel ShellLink there or deletes the file. Saves and deletes go through IRetryAction with
 * two retries, and each is logged through a LogDispatcher over the in-memory logger and the
 * SquirrelSetup log.
 */
using System;
using System.IO;
using Squirrel.Shell;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Creates and removes a link's shortcut in each location that the link names. A relative
    /// Target and the icon file are taken from the application folder.
    /// </summary>
    public class ShortcutFactory : IShortcutFactory
    {
        /// <summary>
        /// Supplies ApplicationPath, the base for relative targets, icon files and the shortcut's
        /// working directory.
        /// </summary>
        private readonly IConfiguration _configuration;
        private readonly IFileSystem _fileSystem;
        private readonly IShellLink _shellLink;
        private readonly IRetryAction _retryAction;
        private readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));

        public ShortcutFactory(IConfiguration configuration, IFileSystem fileSystem, IShellLink shellLink, IRetryAction retryAction)
        {
            _configuration = configuration;
            _fileSystem = fileSystem;
            _shellLink = shellLink;
            _retryAction = retryAction;
        }

        /// <summary>
        /// With updateOnly, a location without the shortcut is left without it.
        /// </summary>
        public void CreateShortcut(ShellLinkInfo link, bool updateOnly)
        {
            foreach (var location in GetLocations(link))
            {
                // Without updateOnly the link's folder may be created; with it, nothing is created
                // for a location that is then skipped.
                var linkFile = _shellLink.GetLinkTarget(location, link, createDirectory: !updateOnly);
                if (updateOnly && !_fileSystem.FileExists(linkFile))
                {
                    continue;
                }

                // Path.Combine returns link.Target unchanged when it is rooted, so a full path is
                // kept, while a bare name such as "App.exe" becomes ApplicationPath\App.exe.
                var target = Path.Combine(_configuration.ApplicationPath, link.Target);
                // With no icon file named, the target executable itself supplies the icon at index
                // 0.
                var shellLink = new ShellLink
                {
                    Target = target,
                    Arguments = link.Arguments,
                    WorkingDirectory = _configuration.ApplicationPath,
                    IconPath = string.IsNullOrEmpty(link.IconFileName) ? target : Path.Combine(_configuration.ApplicationPath, link.IconFileName),
                    IconIndex = 0,
                    Description = link.Description,
                    AppUserModelID = link.AppUserModelId
                };

                _logger.Information($"Writing shortcut {linkFile} to {target}");
                // The save is tried again up to two more times if it throws.
                _retryAction.Retry(() => _shellLink.Save(shellLink, linkFile), 2);
            }
        }

        public void RemoveShortcut(ShellLinkInfo link)
        {
            foreach (var location in GetLocations(link))
            {
                // createDirectory is false so that removal does not create the link's folder.
                DeleteLink(_shellLink.GetLinkTarget(location, link, createDirectory: false));
            }
        }

        public void RemoveShortcutsByTargetPath(ShellLinkInfo link)
        {
            foreach (var location in GetLocations(link))
            {
                // Unlike RemoveShortcut, this finds links by where they point, so links under
                // other names are removed too.
                foreach (var linkFile in _shellLink.GetLinksFromTarget(location, link))
                {
                    DeleteLink(linkFile);
                }
            }
        }

        private void DeleteLink(string linkFile)
        {
            // A missing link is skipped without logging, so removing the same shortcut twice does
            // no harm.
            if (_fileSystem.FileExists(linkFile))
            {
                _logger.Information($"Removing shortcut {linkFile}");
                _retryAction.Retry(() => _fileSystem.DeleteFile(linkFile), 2);
            }
        }

        private static ShortcutLocation[] GetLocations(ShellLinkInfo link)
        {
            // Keeps each defined flag set in Location: StartMenu|Desktop (3) gives [StartMenu,
            // Desktop]; 0 gives an empty array, since every defined value is nonzero. Undefined
            // bits such as 512 are ignored.
            return Array.FindAll((ShortcutLocation[])Enum.GetValues(typeof(ShortcutLocation)), location => link.Location.HasFlag(location));
        }
    }
}
