using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Model.Facades.Library;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The library browser: the online company files of the cloud stand-in's library, and Browse
    /// for an offline company file or a backup at a path. Its result is the UILibraryBrowserResult
    /// of the chosen file, its name given as it is opened; Cancel gives null. Opened to pick a
    /// file to open (File › Open), it can also start a new file or restore a backup into the
    /// library; opened from the Welcome window, it can move an offline file online. Each of those
    /// is a UILibraryBrowserResultOnline of its action.
    /// </summary>
    public class LibraryBrowserForm : ViewForm
    {
        private readonly ListView _files;

        /// <param name="entityInfo">Among its parameters, the UILibraryItem to select first.</param>
        public LibraryBrowserForm(EntityInfo entityInfo)
            : base(UIViewType.LibraryBrowser, entityInfo)
        {
            var defaultItem = (entityInfo.Parameters ?? new object[0]).OfType<UILibraryItem>().FirstOrDefault();

            Text = "Open a company file";
            SetFixedDialogSize(680, 330);

            Controls.Add(new Label { Text = "Online company files", Location = new Point(12, 10), AutoSize = true });
            _files = new ListView { Name = "files", Location = new Point(12, 32), Size = new Size(656, 244), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            _files.Columns.Add("Company file", 280);
            _files.Columns.Add("Company", 280);
            _files.Columns.Add("Version", 90);
            foreach (var document in new Cloud.CompanyFileStore().List())
            {
                var fileName = CompanyFileConstants.GetOnlineCompanyFileName(document.Id);
                var item = new ListViewItem(new[] { document.DisplayName, document.CompanyName, document.Version })
                {
                    Tag = new UILibraryBrowserResult { FileName = fileName, DisplayName = document.DisplayName, IsLocalAccessMode = true },
                    Selected = string.Equals(defaultItem?.FileName, fileName, StringComparison.OrdinalIgnoreCase)
                };
                _files.Items.Add(item);
            }

            _files.DoubleClick += (sender, e) => Open();
            Controls.Add(_files);

            var open = AddButton("openButton", "&Open", 422, (sender, e) => Open());
            open.Enabled = _files.SelectedItems.Count > 0;
            _files.SelectedIndexChanged += (sender, e) => open.Enabled = _files.SelectedItems.Count > 0;
            AddButton("browseButton", "&Browse...", 12, (sender, e) => Browse());
            // Opened to pick a file to open (File › Open), the browser can also start a new one or
            // restore a backup; from the Welcome window, it can move an offline file online.
            if ((entityInfo.Parameters ?? new object[0]).Contains(LibraryBrowserActionParameter.LocalAndOnline))
            {
                AddButton("newButton", "&New...", 140, (sender, e) => Choose(new UILibraryBrowserResultOnline { Action = UILibraryBrowserResultOnlineAction.CreateNew }));
                AddButton("restoreButton", "&Restore...", 268, (sender, e) => Restore());
            }
            else
            {
                AddButton("uploadButton", "&Go online...", 140, (sender, e) => Choose(new UILibraryBrowserResultOnline { Action = UILibraryBrowserResultOnlineAction.UploadOfflineCompanyFile }));
            }

            var cancel = AddButton("cancelButton", "Cancel", 550, null);
            cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = open;
            CancelButton = cancel;
        }

        private Button AddButton(string name, string text, int left, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(left, 288), Size = new Size(118, 30) };
            if (click != null)
            {
                button.Click += click;
            }

            Controls.Add(button);
            return button;
        }

        private void Open()
        {
            if (_files.SelectedItems.Count > 0)
            {
                Choose((UILibraryBrowserResult)_files.SelectedItems[0].Tag);
            }
        }

        /// <summary>
        /// An offline file or a backup is opened from its path; its name is worked out when it
        /// opens, and a backup is restored first.
        /// </summary>
        private void Browse()
        {
            using (var dialog = new OpenFileDialog
                   {
                       Title = "Open an offline company file or a backup",
                       InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                       Filter = CompanyFiles.OpenFilter
                   })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Choose(new UILibraryBrowserResult { FileName = dialog.FileName, IsLocalAccessMode = true });
                }
            }
        }

        /// <summary>A backup is restored into the library as a new online file, which then opens.</summary>
        private void Restore()
        {
            using (var dialog = new OpenFileDialog
                   {
                       Title = "Restore a backup into the library",
                       InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                       Filter = CompanyFiles.BackupFilter
                   })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                var document = CompanyFiles.TryRead(Cloud.CompanyFileStore.ReadBackup, dialog.FileName, out var reason);
                if (document == null)
                {
                    MessageBoxAlert.Show(MessageBoxAlertType.Warning, "The backup could not be restored: " + reason, Text, this);
                    return;
                }

                document.IsOnline = true;
                var restored = new Cloud.CompanyFileStore().Create(document);

                Choose(new UILibraryBrowserResultOnline
                {
                    Action = UILibraryBrowserResultOnlineAction.Restore,
                    FileName = CompanyFileConstants.GetOnlineCompanyFileName(restored.Id),
                    DisplayName = restored.DisplayName
                });
            }
        }

        private void Choose(UILibraryBrowserResult result)
        {
            Result = result;
            DialogResult = DialogResult.OK;
        }
    }
}
