using System.IO;
using System.Threading.Tasks;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.Application.AutoUpdates.TemplateFiles;
using Xunit;

namespace VALNEVIK.Huxley.Application.Tests.AutoUpdates
{
    public class PostInstallActionTests : AutoUpdateTests
    {
        private const string FlagsKey = @"Software\VALNEVIK\AccountRight Client\1.0.0.0";

        private ReportTemplateAction CreateReportTemplateAction()
        {
            var fileSystem = new FileSystem();
            var copier = new TemplateFilesCopier(new HashGenerator(fileSystem), Configuration, new FileHashSerializer(fileSystem),
                new FolderAbstraction(Path.Combine(Root, "templates")), fileSystem);
            return new ReportTemplateAction(copier, CurrentUser, Configuration);
        }

        [Fact]
        public async Task TemplatesAreCopiedOnceAndACustomisedOneIsBackedUpBeforeAnUpdateReplacesIt()
        {
            Write(@"install/app-1.0.0/Reports/Spreadsheet/Sales.xlt", "sales 1");
            var installed = Path.Combine(Root, "templates", "CurrentUser", "Reports", "Spreadsheet", "Sales.xlt");

            // The first fresh run copies the template and sets SpreadsheetsInstalled to 1.
            await CreateReportTemplateAction().Execute(isUpdate: false);
            Assert.Equal("sales 1", File.ReadAllText(installed));
            Assert.Equal(1, RegistryValue(CurrentUser, FlagsKey, "SpreadsheetsInstalled"));

            // Edits the installed copy and changes the source; a second non-update run must leave
            // the edit in place.
            File.WriteAllText(installed, "my sales");
            Write(@"install/app-1.0.0/Reports/Spreadsheet/Sales.xlt", "sales 2");
            await CreateReportTemplateAction().Execute(isUpdate: false);
            Assert.Equal("my sales", File.ReadAllText(installed));

            // An update run replaces the template with the new source, and the edited copy must
            // appear exactly once anywhere under Backup, searched recursively.
            await CreateReportTemplateAction().Execute(isUpdate: true);

            Assert.Equal("sales 2", File.ReadAllText(installed));
            var backups = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(installed), "Backup"), "Sales.xlt", SearchOption.AllDirectories);
            Assert.Equal("my sales", File.ReadAllText(Assert.Single(backups)));
        }

        [Fact]
        public async Task UserConfigIsSynchronisedOnceOnAFreshStartAndNotOnAnUpdate()
        {
            var synchroniser = new CountingSynchroniser();
            var action = new SynchronisePreviousUserConfigAction(synchroniser, Configuration, CurrentUser);

            // The update run must not synchronise, and of the two fresh runs only the first does,
            // so Count ends at 1.
            await action.Execute(isUpdate: true);
            await action.Execute(isUpdate: false);
            await action.Execute(isUpdate: false);

            Assert.Equal(1, synchroniser.Count);
            Assert.Equal(1, RegistryValue(CurrentUser, FlagsKey, "UserConfigFileSynchronised"));
        }

        private class CountingSynchroniser : IUserConfigSynchroniser
        {
            public int Count { get; private set; }

            /// <summary>
            /// Increments first and compares with zero, so every call reports success.
            /// </summary>
            public bool Sync() => ++Count > 0;
        }
    }
}
