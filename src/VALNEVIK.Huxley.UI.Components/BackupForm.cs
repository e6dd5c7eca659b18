/*
 * Backs up the company file that is open to a zip file, using the layout and result handling of
 * DialogViewForm. OnLoad reads the open file's document by its URI and fills in a note and a
 * default path. Backup, run by the action button, checks both, writes the backup and returns its
 * path as the dialog's result. A null _document, left when no file is open or it can't be read,
 * makes Backup refuse, so the view stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The backup view: writes a backup (*.zip) of the company file that is open, online or
    /// offline. Its result is the backup file's path.
    /// </summary>
    public class BackupForm : DialogViewForm
    {
        private readonly Label _companyFile;
        private readonly TextBox _backupFile;
        private CompanyFileDocument _document;

        public BackupForm(EntityInfo entityInfo)
            : base(UIViewType.BackUp, entityInfo, "Back Up")
        {
            _companyFile = AddNote(string.Empty);
            _backupFile = AddPathBox("backupFile", "Backup file", string.Empty, () => new SaveFileDialog { Filter = CompanyFiles.BackupFilter });
            AddButtons("Back Up", Backup);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var companyFileUri = Presenter?.ActiveCompanyFile?.Id;
            // TryRead turns a missing or unreadable file into null, so the note and path fall back
            // instead of the load failing.
            _document = companyFileUri == null ? null : CompanyFiles.TryRead(CompanyFiles.Read, companyFileUri, out _);
            _companyFile.Text = _document == null
                ? "The open company file could not be read."
                : "Back up the company file " + _document.DisplayName + ".";
            // A file shown as Books gets "Books " plus today's yyyy-MM-dd date and .zip, in the
            // documents folder.
            _backupFile.Text = _document == null ? string.Empty : CompanyFiles.DefaultPath(_document.DisplayName + " " + DateTime.Now.ToString("yyyy-MM-dd"), CompanyFiles.BackupExtension);
        }

        private object Backup()
        {
            // .zip is added only when the trimmed path has no extension: "backup" becomes
            // "backup.zip", "backup.bak" is kept, and an empty path stays empty and is refused
            // below.
            var backupFile = CompanyFiles.WithExtension(_backupFile.Text.Trim(), CompanyFiles.BackupExtension);
            if (_document == null || backupFile.Length == 0)
            {
                return Refuse(_document == null ? _companyFile.Text : "Enter the backup file to write.");
            }

            try
            {
                // Any file already at the path is deleted before the write; File.Delete raises no
                // error when none is there.
                File.Delete(backupFile);
                CompanyFileStore.WriteBackup(_document, backupFile);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return Refuse("The backup could not be written: " + ex.Message);
            }

            MessageBoxAlert.Show(MessageBoxAlertType.Information, "The company file " + _document.DisplayName + " was backed up to " + backupFile + ".", Text, this);
            // A non-null return makes the action button close the dialog with OK and this path as
            // its result.
            return backupFile;
        }
    }
}
