/*
 * The backup path is the first string in entityInfo.Parameters, and the new file's name follows
 * the backup's file name until the user edits it. Only the RestoreWizard view adds the storage and
 * path controls. In OnlineRestore both fields stay null, so Restore always takes the online branch
 * there. Restore reads the backup, optionally renames it, then writes an offline file or creates
 * an online one; the view type decides which result type comes back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Model.Facades.OnlineBackupRestore;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Restores a backup (*.zip) into a new company file. As the online restore view
    /// (OnlineRestore) the new file goes into the company file library and the result is its
    /// OnlineRestoreDetails; as the restore wizard (RestoreWizard) the user may instead restore
    /// into an offline file on this computer, and the result is a RestoreInfo. The wizard may be
    /// opened on a backup file that the user can't change (edit mode View).
    /// </summary>
    public class RestoreForm : DialogViewForm
    {
        private readonly TextBox _backupFile;
        private readonly TextBox _companyName;
        private readonly ComboBox _storage;
        private readonly TextBox _filePath;

        public RestoreForm(UIViewType viewType, EntityInfo entityInfo)
            : base(viewType, entityInfo, "Restore a Backup")
        {
            // A null Parameters array counts as empty, and non-string parameters are skipped.
            var backupFile = (entityInfo.Parameters ?? new object[0]).OfType<string>().FirstOrDefault();
            _backupFile = AddPathBox("backupFile", "Backup file", backupFile ?? string.Empty, () => new OpenFileDialog { Filter = CompanyFiles.BackupFilter });
            _backupFile.ReadOnly = entityInfo.EditMode == EditMode.View;
            // In View mode the path box is read-only, and its browse button, found by the name
            // plus "Browse", is disabled so the path can't change.
            Controls[_backupFile.Name + "Browse"].Enabled = !_backupFile.ReadOnly;
            _companyName = AddTextBox("companyName", "New file's name");
            _backupFile.TextChanged += (sender, e) => _companyName.Text = Path.GetFileNameWithoutExtension(_backupFile.Text.Trim());
            // The TextChanged handler is attached after the box received its initial text, so this
            // line fills the name once, e.g. "C:\b\Acme.zip" gives "Acme".
            _companyName.Text = Path.GetFileNameWithoutExtension(_backupFile.Text);
            if (viewType == UIViewType.RestoreWizard)
            {
                _storage = AddComboBox("storage", "Restore the file", NewCompanyFileWizardForm.Online, NewCompanyFileWizardForm.Offline);
                // The default path is built from the name as it stands now; later name edits
                // replace it through the handler below.
                _filePath = AddPathBox("filePath", "File", CompanyFiles.DefaultPath(_companyName.Text, CompanyFiles.Extension), () => new SaveFileDialog { Filter = CompanyFiles.Filter });
                _filePath.Enabled = false;
                _storage.SelectedIndexChanged += (sender, e) => _filePath.Enabled = Equals(_storage.SelectedItem, NewCompanyFileWizardForm.Offline);
                _companyName.TextChanged += (sender, e) => _filePath.Text = CompanyFiles.DefaultPath(_companyName.Text.Trim(), CompanyFiles.Extension);
            }

            AddButtons("Restore", Restore);
        }

        private object Restore()
        {
            var backupFile = _backupFile.Text.Trim();
            var companyName = _companyName.Text.Trim();
            var document = CompanyFiles.TryRead(CompanyFileStore.ReadBackup, backupFile, out var reason);
            if (document == null)
            {
                return Refuse("The backup could not be read: " + reason);
            }

            // The backup's Id is kept before the document is written or created, so every result
            // can report it as OldCompanyFileId.
            var oldCompanyFileId = document.Id;
            // A blank name keeps the DisplayName stored in the backup.
            document.DisplayName = companyName.Length == 0 ? document.DisplayName : companyName;
            // _storage is null outside the wizard, so only RestoreWizard with Offline selected
            // reaches the file branch.
            if (_storage != null && Equals(_storage.SelectedItem, NewCompanyFileWizardForm.Offline))
            {
                var path = CompanyFiles.WithExtension(_filePath.Text.Trim(), CompanyFiles.Extension);
                return CompanyFiles.TryWriteNew(path, document, out reason)
                    ? new RestoreInfo { IsLocalAccessMode = true, FilePath = path, OldCompanyFileId = oldCompanyFileId, RestoreFileName = Path.GetFileName(path) }
                    : Refuse(reason);
            }

            document.IsOnline = true;
            // The store gives the restored document a new Id, which the results report beside the
            // old one.
            var restored = new CompanyFileStore().Create(document);
            if (UIViewType == UIViewType.OnlineRestore)
            {
                return new OnlineRestoreDetails { OldCompanyFileId = oldCompanyFileId, NewCompanyFileId = restored.Id, CompanyDisplayName = restored.DisplayName };
            }

            // This is RestoreWizard with Online selected: the online file is reported as a
            // RestoreInfo, not as OnlineRestoreDetails.
            return new RestoreInfo { IsOnline = true, OldCompanyFileId = oldCompanyFileId, CompanyFileId = restored.Id, RestoreFileName = restored.DisplayName };
        }
    }
}
