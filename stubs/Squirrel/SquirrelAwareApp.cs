// Stand-in for Squirrel's installer event dispatch. The installer starts the app with
// "--squirrel-<event> <version>"; the matching handler runs, and after every event but firstrun
// the process ends, as the installer waits for it.
using System;
using System.Linq;
using Squirrel.SimpleSplat;

namespace Squirrel
{
    public static class SquirrelAwareApp
    {
        public static void HandleEvents(
            Action<Version> onInitialInstall = null,
            Action<Version> onAppUpdate = null,
            Action<Version> onAppObsoleted = null,
            Action<Version> onAppUninstall = null,
            Action onFirstRun = null,
            Action<Version> onAdminInstall = null,
            Action<Version> onAdminUninstall = null)
        {
            var args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            if (args.Length == 0) return;

            var eventName = args[0].ToLowerInvariant();
            if (eventName == "--squirrel-firstrun")
            {
                SquirrelLocator.Log(LogLevel.Info, "Installer event firstrun");
                onFirstRun?.Invoke();
                return;
            }

            Action<Version> handler;
            switch (eventName)
            {
                case "--squirrel-install": handler = onInitialInstall; break;
                case "--squirrel-updated": handler = onAppUpdate; break;
                case "--squirrel-obsolete": handler = onAppObsoleted; break;
                case "--squirrel-uninstall": handler = onAppUninstall; break;
                case "--squirrel-admin-install": handler = onAdminInstall; break;
                case "--squirrel-admin-uninstall": handler = onAdminUninstall; break;
                default: return;
            }

            if (args.Length < 2)
            {
                SquirrelLocator.Log(LogLevel.Error, $"Installer event {eventName} came without a version");
                Environment.Exit(1);
            }

            var exitCode = 0;
            try
            {
                var version = new SemanticVersion(args[1]).Version;
                SquirrelLocator.Log(LogLevel.Info, $"Installer event {eventName} {version}");
                handler?.Invoke(version);
            }
            catch (Exception ex)
            {
                SquirrelLocator.Log(LogLevel.Error, $"Installer event {eventName} failed: {ex}");
                exitCode = 1;
            }

            Environment.Exit(exitCode);
        }
    }
}
