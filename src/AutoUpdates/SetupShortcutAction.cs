/*
 * Setup step that creates, refreshes or removes the configured shortcuts exactly as given, using
 * the shortcut factory. The version argument is not used, and Obsolete does nothing.
 */
using System;
using System.Collections.Generic;
using Squirrel.Shell;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class SetupShortcutAction : ISetupAction
    {
        private readonly IShortcutFactory _shortcutFactory;
        private readonly IEnumerable<ShellLinkInfo> _shellLinks;

        public SetupShortcutAction(IShortcutFactory shortcutFactory, IEnumerable<ShellLinkInfo> shellLinks)
        {
            _shortcutFactory = shortcutFactory;
            _shellLinks = shellLinks;
        }

        public void Install(Version version)
        {
            foreach (var link in _shellLinks)
            {
                // The second argument is false on install and true on update, for every link.
                _shortcutFactory.CreateShortcut(link, false);
            }
        }

        public void UnInstall(Version version)
        {
            foreach (var link in _shellLinks)
            {
                _shortcutFactory.RemoveShortcut(link);
            }
        }

        public void Update(Version version)
        {
            foreach (var link in _shellLinks)
            {
                _shortcutFactory.CreateShortcut(link, true);
            }
        }

        /// <summary>
        /// There is no shortcut work when a version becomes obsolete.
        /// </summary>
        public void Obsolete(Version version) { }
    }
}
