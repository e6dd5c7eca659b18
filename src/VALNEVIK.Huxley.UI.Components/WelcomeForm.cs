/*
 * Parameters are matched by type, not position. The first MRUManager, or MRUManager.GetInstance()
 * when there is none, fills the recent list; the first IUIApplication adds its version to the
 * title. Every button and the recent-file path end in Choose, which stores a
 * WelcomeSelectionInformation in Result and closes the form with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Controllers.Welcome;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The Welcome window: the recently used company files, and a button for each thing the user
    /// can start with. Its result is the WelcomeSelectionInformation of the choice; closing it
    /// with its X button gives null.
    /// </summary>
    public class WelcomeForm : ViewForm
    {
        private readonly ListBox _recentFiles;

        /// <param name="entityInfo">The MRUManager and the IUIApplication, in that order.</param>
        public WelcomeForm(EntityInfo entityInfo)
            : base(UIViewType.Welcome, entityInfo)
        {
            var parameters = entityInfo.Parameters ?? new object[0];
            var mruManager = parameters.OfType<MRUManager>().FirstOrDefault() ?? MRUManager.GetInstance();
            var application = parameters.OfType<IUIApplication>().FirstOrDefault();

            Text = "Welcome to AccountRight" + (application == null ? string.Empty : " " + application.Version.ToString(2));
            SetFixedDialogSize(560, 330);

            // DisplayMember shows the display name, while the items stay CompanyFileInformation
            // objects that OpenRecentFile reads back.
            _recentFiles = new ListBox { Name = "recentFiles", Location = new Point(12, 32), Size = new Size(330, 250), DisplayMember = nameof(CompanyFileInformation.CompanyFileDisplayName) };
            _recentFiles.Items.AddRange(mruManager.GetCompanyFiles().Cast<object>().ToArray());
            _recentFiles.DoubleClick += (sender, e) => OpenRecentFile();
            Controls.Add(new Label { Text = "Recent company files", Location = new Point(12, 10), AutoSize = true });
            Controls.Add(_recentFiles);

            var openRecent = AddButton("openRecentButton", "&Open", 12, 290, (sender, e) => OpenRecentFile());
            openRecent.Enabled = false;
            // Open stays disabled until an item is selected, and OpenRecentFile checks the
            // selection again, so nothing is chosen without one.
            _recentFiles.SelectedIndexChanged += (sender, e) => openRecent.Enabled = _recentFiles.SelectedItem != null;
            AcceptButton = openRecent;

            // The six choices stack in the right-hand column 42 pixels apart, from 32 down to 242.
            var top = 32;
            foreach (var choice in new[]
                     {
                         ("openButton", "Open a company &file...", WelcomeSelection.Library),
                         ("createButton", "&Create a new company file", WelcomeSelection.NewCompanyFile),
                         ("restoreButton", "&Restore a backup file", WelcomeSelection.Restore),
                         ("migrateButton", "&Upgrade a company file", WelcomeSelection.Migrate),
                         ("uploadButton", "&Move an offline file online", WelcomeSelection.UploadOfflineFile),
                         ("exitButton", "E&xit", WelcomeSelection.ExitApplication)
                     })
            {
                var selection = choice.Item3;
                AddButton(choice.Item1, choice.Item2, 360, top, (sender, e) => Choose(new WelcomeSelectionInformation { SelectedOption = selection }));
                top += 42;
            }
        }

        private Button AddButton(string name, string text, int left, int top, EventHandler click)
        {
            // Width depends on the column: the left column (left 12, the Open button) is 100 wide,
            // the right-hand choices 188.
            var button = new Button { Name = name, Text = text, Location = new Point(left, top), Size = new Size(left == 12 ? 100 : 188, 32) };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void OpenRecentFile()
        {
            // The type pattern makes a double-click on empty space, with no selection, do nothing.
            if (_recentFiles.SelectedItem is CompanyFileInformation recentFile)
            {
                Choose(new WelcomeSelectionInformation
                {
                    SelectedOption = WelcomeSelection.OpenCompanyFile,
                    FileName = recentFile.CompanyFileName,
                    FileDisplayName = recentFile.CompanyFileDisplayName,
                    IsOnline = CompanyFileConstants.IsCloudFile(recentFile.CompanyFileName)
                });
            }
        }

        private void Choose(WelcomeSelectionInformation selection)
        {
            // Result is set before DialogResult, because setting DialogResult closes the modal
            // form.
            Result = selection;
            DialogResult = DialogResult.OK;
        }
    }
}
