/*
 * Admin-install step that creates or removes copies of the configured shortcuts. Each copy is
 * renamed with a Major.Minor suffix and marked for all users, so ShellLinkImpl places it in the
 * common folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    /// <summary>
    /// Admin setup hook that creates the shortcuts for all users, with the major and minor
    /// version appended to each shortcut name.
    /// </summary>
    internal class MachineWideShortcutSetupAction : IAdminSetupAction
    {
        private readonly IShortcutFactory _shortcutFactory;
        private readonly IEnumerable<ShellLinkInfo> _shellLinks;
        private readonly ILogger _logger;

        public MachineWideShortcutSetupAction(IShortcutFactory shortcutFactory, IEnumerable<ShellLinkInfo> shellLinks)
        {
            _shortcutFactory = shortcutFactory;
            _shellLinks = shellLinks;
            _logger = new LogDispatcher(MemoryLogger.GetMemoryLogger(), LogManager.GetLogger("SquirrelSetup"));
        }

        public void Install(Version version)
        {
            // The second argument is false here, as in SetupShortcutAction.Install, and true in
            // its Update.
            foreach (var link in GetVersionedShortcuts(version))
            {
                _shortcutFactory.CreateShortcut(link, false);
            }

            _logger.Information("OnAdminInstall - created machine-wide shortcuts with version suffix.");
        }

        public void UnInstall(Version version)
        {
            // The names are rebuilt from the version, so removal finds the shortcuts only when it
            // is given the same Major.Minor that Install used.
            foreach (var link in GetVersionedShortcuts(version))
            {
                _shortcutFactory.RemoveShortcut(link);
            }

            _logger.Information("OnAdminUninstall - removed machine-wide shortcuts.");
        }

        /// <summary>
        /// Copies every field into a new ShellLinkInfo, leaving the injected links unchanged. For
        /// example, a link named "App" with major 3 and minor 5 becomes "App 3.5". ToList evaluates
        /// the copies once per call.
        /// </summary>
        private IEnumerable<ShellLinkInfo> GetVersionedShortcuts(Version version)
        {
            var hVersion = new HuxleyVersion(version);
            var suffix = $"{hVersion.Major}.{hVersion.Minor}";
            return _shellLinks
                .Select(link => new ShellLinkInfo
                {
                    Name = $"{link.Name} {suffix}",
                    Target = link.Target,
                    IconFileName = link.IconFileName,
                    Location = link.Location,
                    Description = link.Description,
                    Arguments = link.Arguments,
                    SubFolder = link.SubFolder,
                    IsWin32Executable = link.IsWin32Executable,
                    AppUserModelId = link.AppUserModelId,
                    IsAllUsers = true
                })
                .ToList();
        }
    }
}
