/*
 * Drives the installer event handler through install, update, obsolete, uninstall and
 * admin-install events against the test's registry and folders, and checks what each event leaves
 * behind. That covers per-version registry keys, Start Menu and Desktop shortcuts, a package
 * backup, the protocol handler command, machine-wide letter templates and the installed program's
 * configuration. CreateHandler builds one handler from four per-user setup actions plus whatever
 * admin actions are passed in, so each test chooses which admin actions run.
 */
using System;
using System.IO;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class InstallerEventTests : AutoUpdateTests
    {
        /// <summary>
        /// The key ends in major.minor only, so 1.0.0 and 1.1.0 get separate keys (1.0 and 1.1),
        /// which the obsolete test relies on.
        /// </summary>
        private const string VersionKey = @"Software\VALNEVIK\AccountRight Client\1.0";
        private const string ProtocolCommandKey = @"Software\Classes\valnevik-arl\shell\open\command";
        private static readonly Version Version = new Version(1, 0, 0);

        /// <summary>
        /// The event handler with the per-user actions that SquirrelHelper's container registers,
        /// on this test's registry and folders.
        /// </summary>
        private SquirrelEventHandler CreateHandler(params IAdminSetupAction[] adminActions)
        {
            var fileSystem = new FileSystem();
            // Shortcuts are saved under Root/links, and the assertions find them as .lnk files in
            // a Desktop or StartMenu subfolder, one for each location flag set.
            var shortcuts = new ShortcutFactory(Configuration, fileSystem, new FolderShellLink(Path.Combine(Root, "links")), new RetryAction());
            var links = new[] { new ShellLinkInfo { Target = "Huxley.Application.exe", Name = "VALNEVIK AccountRight", Location = ShortcutLocation.StartMenu | ShortcutLocation.Desktop } };
            // The backup service and the registry action both use Root/retained as the
            // retained-versions folder.
            var retainVersionService = new RetainVersionService(fileSystem, Configuration, new RetryAction(), CurrentUser, new NetworkLibrary(),
                new RetainedVersionsInfoProvider(LocalMachine, Configuration), new RetainOldVersionProcessStatusStore(), null,
                new ReleasesEntryInfoProvider(), new FolderAbstraction(Path.Combine(Root, "retained")));
            return new SquirrelEventHandler(
                new ISetupAction[]
                {
                    new SetupRegistryAction(CurrentUser, Configuration, new RetryAction(), new FolderAbstraction(Path.Combine(Root, "retained"))),
                    new SetupShortcutAction(shortcuts, links),
                    new SetupBackupAction(retainVersionService),
                    new SetupProtocolHandlerAction(new ProtocolHandlerRegistry(CurrentUser), new RetryAction())
                },
                adminActions);
        }

        [Fact]
        public void InstallWritesTheVersionKeyShortcutsBackupAndProtocolHandlerAndUninstallRemovesThem()
        {
            // Gives the backup action a package and a RELEASES entry naming it; after install that
            // package is expected under packages/OlderVersion.
            Write(@"install/packages/AccountRight-1.0.0-full.nupkg", "package");
            Write(@"install/packages/RELEASES", "0 AccountRight-1.0.0-full.nupkg 7");
            var handler = CreateHandler();
            var appFolder = SquirrelHelper.GetPathForVersion(new HuxleyVersion(Version));

            handler.OnInitialInstall(Version);

            // The default value holds the app folder with a trailing backslash, while
            // PackageVersion holds the full three-part version.
            Assert.Equal(appFolder + "\\", RegistryValue(CurrentUser, VersionKey, null));
            Assert.Equal("1.0.0", RegistryValue(CurrentUser, VersionKey, "PackageVersion"));
            Assert.True(File.Exists(Path.Combine(Root, "links", "Desktop", "VALNEVIK AccountRight.lnk")));
            Assert.True(File.Exists(Path.Combine(Root, "links", "StartMenu", "VALNEVIK AccountRight.lnk")));
            Assert.True(File.Exists(Path.Combine(Root, "install", "packages", "OlderVersion", "AccountRight-1.0.0-full.nupkg")));
            // The command quotes the executable path and passes the URL as a quoted "%1" argument.
            Assert.Equal($"\"{Path.Combine(appFolder, "Huxley.Application.exe")}\" \"%1\"", RegistryValue(CurrentUser, ProtocolCommandKey, null));

            handler.OnAppUninstall(Version);

            // Uninstall is checked by the version key and protocol command key being gone and the
            // Desktop shortcut deleted.
            Assert.Null(CurrentUser.GetRegistrySubKey(VersionKey).GetRegistryKey());
            Assert.False(File.Exists(Path.Combine(Root, "links", "Desktop", "VALNEVIK AccountRight.lnk")));
            Assert.Null(CurrentUser.GetRegistrySubKey(ProtocolCommandKey).GetRegistryKey());
        }

        [Fact]
        public void ObsoleteRemovesOnlyTheKeyOfTheObsoleteVersion()
        {
            var handler = CreateHandler();
            handler.OnInitialInstall(Version);
            // The update to 1.1.0 writes its own 1.1 key, so obsoleting 1.0.0 must remove only the
            // 1.0 key and leave 1.1 with PackageVersion 1.1.0.
            handler.OnAppUpdate(new Version(1, 1, 0));

            handler.OnAppObsoleted(Version);

            Assert.Null(CurrentUser.GetRegistrySubKey(VersionKey).GetRegistryKey());
            Assert.Equal("1.1.0", RegistryValue(CurrentUser, @"Software\VALNEVIK\AccountRight Client\1.1", "PackageVersion"));
        }

        [Fact]
        public void AdminInstallCopiesTheMachineWideTemplatesOnceForTheVersion()
        {
            // The template source is the letter folder inside the installed app-1.0.0 folder.
            Write(@"install/app-1.0.0/Letters/Welcome.dot", "letter");
            var fileSystem = new FileSystem();
            var copier = new TemplateFilesCopier(new HashGenerator(fileSystem), Configuration, new FileHashSerializer(fileSystem),
                new FolderAbstraction(Path.Combine(Root, "templates")), fileSystem);

            CreateHandler(new MachineWideLetterTemplateSetupAction(copier)).OnAdminInstall(Version);

            // Machine-wide copies go under a subfolder named for AppContextType.AllUsers, beside a
            // LetterFiles.json.version file that records the version copied, here 1.0.0.
            var machineWide = Path.Combine(Root, "templates", AppContextType.AllUsers.ToString());
            Assert.Equal("letter", File.ReadAllText(Path.Combine(machineWide, "Letters", "Welcome.dot")));
            Assert.Equal("1.0.0", File.ReadAllText(Path.Combine(machineWide, "LetterFiles.json.version")));
        }

        /// <summary>
        /// The rest of the file stays: without its dllmap entries the program can't start on Mono
        /// once automatic updates are on again.
        /// </summary>
        [Fact]
        public void AdminInstallTurnsAutomaticUpdatesOffAndLeavesTheRestOfTheConfigurationAsItWas()
        {
            // Starts from the program's own configuration file, where updates are off, and turns
            // them on, so the action's output can be compared with the original text exactly.
            var programConfig = File.ReadAllText(StartupTests.Executable + ".config");
            var updatesOn = programConfig.Replace("<add key=\"AutoUpdateEnabled\" value=\"false\" />", "<add key=\"AutoUpdateEnabled\" value=\"true\" />");
            // Guards against the replacement matching nothing, which would let the final
            // comparison pass even if the action did nothing.
            Assert.NotEqual(programConfig, updatesOn);
            var exe = Path.Combine(Configuration.ApplicationPath, "Huxley.Application.exe");
            File.WriteAllText(exe + ".config", updatesOn);

            new DisableAutoUpdateSetupAction().DisableAutoUpdateForInstalledExe(exe);

            Assert.Equal(programConfig, File.ReadAllText(exe + ".config"));
        }
    }
}
