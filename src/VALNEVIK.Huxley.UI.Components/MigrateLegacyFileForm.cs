using System.IO;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.API.Services.Helpers.MigratorService;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The migrate wizard: upgrades a legacy company file (*.myo) into an offline company file of
    /// this version, written beside it under the same name (*.myox). Its result is the
    /// MigrateMyoFileSettings of the new file.
    /// </summary>
    public class MigrateLegacyFileForm : DialogViewForm
    {
        private readonly TextBox _legacyFile;

        public MigrateLegacyFileForm(EntityInfo entityInfo)
            : base(UIViewType.NewCompanyFileWizard_MigrateLegacyFile, entityInfo, "Upgrade a Company File")
        {
            AddNote("The legacy company file is upgraded into a new company file of this version, beside it and under the same name. The legacy file is left as it is.");
            _legacyFile = AddPathBox("legacyFile", "Legacy company file", string.Empty, () => new OpenFileDialog { Filter = CompanyFiles.LegacyFilter });
            AddButtons("Upgrade", Migrate);
        }

        private object Migrate()
        {
            var legacyFile = _legacyFile.Text.Trim();
            var document = CompanyFiles.TryRead(CompanyFileStore.ReadFile, legacyFile, out var reason);
            if (document == null)
            {
                return Refuse("The legacy company file could not be read: " + reason);
            }

            var migratedFile = Path.ChangeExtension(legacyFile, CompanyFiles.Extension);
            document.Version = CompanyFiles.ClientVersion;
            if (!CompanyFiles.TryWriteNew(migratedFile, document, out reason))
            {
                return Refuse(reason);
            }

            return new MigrateMyoFileSettings { FileLocation = CompanyFileLocation.MainDatabase, MigrationPerformed = true, MigratedDatabaseInfo = migratedFile };
        }
    }
}
