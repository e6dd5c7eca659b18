/*
 * Rewrites the user's pinned taskbar shortcuts that point into this installation so they use a
 * stable target and icon. FixPinnedIcon exits early on Windows versions below 6.1 or when the
 * pinned-taskbar folder is missing. Otherwise it loads each .lnk file there as a Squirrel
 * ShellLink, keeps those whose target lies under the parent of ApplicationPath, and matches each
 * target's file name case-insensitively against the supplied ShellLinkInfo entries. A match goes
 * to UpdateLink, which points the shortcut at the same file name directly under that parent
 * folder, sets its working directory and icon, and saves it through IRetryAction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// This class will search for pinned taskbar shortcuts that point to the given setup installation and change it icons by version independents one's
    /// </summary>
    internal class FixTaskbarPinIcon
    {
        private static readonly ILogger _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetCurrentClassLogger());
        /// <summary>
        /// Known shortcut descriptions; only their Target and IconFileName are read, and the first
        /// entry whose Target equals the pinned file name wins.
        /// </summary>
        private readonly IEnumerable<ShellLinkInfo> _shellLinks;
        private readonly IFileSystem _fileSystem;
        private readonly IRetryAction _retryAction;
        private readonly IConfiguration _configuration;

        public FixTaskbarPinIcon(IConfiguration configuration, IFileSystem fileSystem, IRetryAction retryAction, IEnumerable<ShellLinkInfo> shellLinks)
        {
            _shellLinks = shellLinks;
            _fileSystem = fileSystem;
            _retryAction = retryAction;
            _configuration = configuration;
        }

        public void FixPinnedIcon()
        {
            _logger.Information("Fixing pinned icon(s)");
            if (Environment.OSVersion.Version < new Version(6, 1))
            {
                // Per this documentation (https://docs.microsoft.com/en-us/windows/win32/sysinfo/operating-system-version) Windows 7 has a version of 6.1
                // The assumption is that any OS < 6.1 must be Vista/XP or older
                _logger.Warning("FixPinnedIcon: Found OS Version '" + Environment.OSVersion.VersionString + "'");
                return;
            }
            // Parent of the assembly folder, used both as the prefix a pinned target must start
            // with and as the folder of the rewritten target.
            var rootAppDirectory = Path.GetDirectoryName(_configuration.ApplicationPath);
            var pinnedTbarLink = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar");

            if (!_fileSystem.DirectoryExists(pinnedTbarLink))
            {
                _logger.Information("FixPinnedIcon: PinnedExecutables directory doesn't exitsts, skiping...");
                return;
            }

            // Shortcuts that Squirrel cannot parse become null after a logged warning, so one
            // unreadable .lnk file does not stop the scan.
            Func<string, global::Squirrel.Shell.ShellLink> toShellLink = file =>
            {
                try { return new global::Squirrel.Shell.ShellLink(file); }
                catch (Exception ex) { _logger.WarningException("File '" + file + "' could not be converted into a valid ShellLink", ex); }
                return null;
            };

            // ToArray loads every shortcut up front, before any of them is rewritten and saved.
            foreach (var shortcut in Directory.EnumerateFiles(pinnedTbarLink, "*.lnk").Select(toShellLink).ToArray())
            {
                try
                {
                    // The prefix test ignores case. For example, with root C:\Apps\Foo a target
                    // C:\apps\foo\v2\Foo.exe passes, while D:\Other\Foo.exe is skipped.
                    if (shortcut == null || string.IsNullOrWhiteSpace(shortcut.Target) || !shortcut.Target.StartsWith(rootAppDirectory, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string appTarget = Path.GetFileName(shortcut.Target);
                    if (string.IsNullOrEmpty(appTarget))
                    {
                        continue;
                    }

                    var linkInfo = _shellLinks.Where(x => string.Compare(appTarget, x.Target, true) == 0).FirstOrDefault();
                    if (linkInfo != null)
                    {
                        UpdateLink(shortcut, rootAppDirectory, linkInfo);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a rethrown save error from UpdateLink, is logged and
                    // the loop continues with the next shortcut.
                    _logger.ErrorException("FixPinnedIcon: shortcut failed: " + shortcut.Target, ex);
                }
            }
        }

        private void UpdateLink(global::Squirrel.Shell.ShellLink shortcut, string rootAppDirectory, ShellLinkInfo linkInfo)
        {
            _logger.Information("Processing shortcut '" + shortcut.ShortCutFile + "'");

            string oldShortcutTarget = Environment.ExpandEnvironmentVariables(shortcut.Target);
            _logger.Information("Old shortcut target: '" + oldShortcutTarget + "'");

            // Example: root C:\Apps\Foo, old target C:\Apps\Foo\v2\Foo.exe and a matching entry
            // with Target Foo.exe give the new target C:\Apps\Foo\Foo.exe, while the working
            // directory becomes ApplicationPath.
            string cleanShorcutTarget = Path.Combine(rootAppDirectory, Path.GetFileName(linkInfo.Target));
            _logger.Information("New shortcut target: '{0}'", cleanShorcutTarget);

            shortcut.WorkingDirectory = _configuration.ApplicationPath;
            shortcut.Target = cleanShorcutTarget;

            _logger.Information("Old iconPath is: '{0}'", shortcut.IconPath);

            // A named icon file is resolved inside ApplicationPath; otherwise the icon comes from
            // the first icon resource of the new target.
            if (!string.IsNullOrEmpty(linkInfo.IconFileName))
            {
                shortcut.IconPath = Path.Combine(_configuration.ApplicationPath, linkInfo.IconFileName);
            }
            else
            {
                shortcut.IconPath = cleanShorcutTarget;
                shortcut.IconIndex = 0;
            }
            ErrorIfThrows(() =>
                          {
                              _retryAction.Retry(() => shortcut.Save(), 2);
                          }, "Couldn't write shortcut " + shortcut.ShortCutFile);
            _logger.Information("Finished shortcut successfully");
        }

        /// <summary>
        /// Logs failures with the given message and rethrows them unchanged, leaving the caller's
        /// handler to decide what happens next.
        /// </summary>
        private void ErrorIfThrows(Action action, string message)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.ErrorException(message + ":", ex);
                throw;
            }
        }
    }
}
