using System;
using System.Linq;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.Application
{
    /// <summary>
    /// The login to a company file, closing the views of the open file, and the opening of the
    /// Edit menu.
    /// </summary>
    public partial class CSMDIParent : Form, IParentForm
    {
        /// <summary>
        /// Shows the login of the company file and, once the user is in, sets the main window up
        /// for the file and its user. With no file named, the file is picked and opened through
        /// PromptAndOpenCompanyFile, as File › Open is. When the login is cancelled with no
        /// company file to go back to, the Welcome window follows.
        /// </summary>
        private void OpenLogin(string companyFileUri, string companyFileDisplayName = null, bool noCompanyFileAvailable = false, bool showLogoutMessageIfFileOpenIsForbidden = false)
        {
            if (string.IsNullOrWhiteSpace(companyFileUri))
            {
                PromptAndOpenCompanyFile(VALNEVIK.Huxley.UI.Model.Facades.Library.SelectedLibrary.MyCompanyFiles);
                return;
            }

            _logger.Information("Company File: login started.");

            if (string.IsNullOrWhiteSpace(companyFileDisplayName))
            {
                companyFileDisplayName = CompanyFileConstants.IsCloudFile(companyFileUri)
                    ? _controller.GetCloudFileDisplayInfo(companyFileUri).DisplayName
                    : _controller.GetCompanyFileDisplayName(companyFileUri);
            }

            _commandCentreShown = false;
            _loginStopWatch.Restart();
            // An upgraded file is written as this version when the user logs in.
            if (!PromptForUserLogin(companyFileUri, companyFileDisplayName, false, GetLastLoggedOrDefaultUser(companyFileUri), showLogoutMessageIfFileOpenIsForbidden))
            {
                _loginStopWatch.Reset();
                _logger.Information("Company File: login did not complete.");
                if (noCompanyFileAvailable && !_viewModel.HasOpenCompanyFile)
                {
                    ShowWelcomeWindow(false);
                }

                return;
            }

            var companyFile = UIViewPresenter.ActiveCompanyFile;
            if (companyFile.CurrentUser.HasRestrictedRole)
            {
                _logger.Information("Company File: login refused. Reason=RestrictedRole");
                HandleRestrictedAccess();
                return;
            }

            LastLaunchedCompanyFile = companyFileUri;
            SaveLastLoggedUser(companyFileUri, companyFile.CurrentUser.UserName);
            AddToMostRecentlyUsedFilesList(companyFileUri, companyFileDisplayName);
            _controller.CheckCompanyFileActivation(companyFileDisplayName);

            ApplySkin(companyFile);
            SetupMenuForProductRegion();
            ApplyLFSPolicy();
            ApplyUACPolicy();

            StartHelpLoaderTask();
            StartFlareLoaderTask();
            StartPayrollLaunchTask();
            StartTimesheetLoaderTask();
            StartRetailManagerImportTask();
            StartGetFeatureSettingsTask();
            StartRetrievingMerchantConfigFromExternalServicesTask();
            TrackOpenCompanyFile();
            ProcessIncidentIdFile(companyFile.GetDataFileGuid());

            HandleOnLoginUpdateProcessResult();
            StartRemindersTask();
            using (var context = _controller.GetNewMdiParentContext())
            {
                ShowMfaWarningModal(context);
                ShowMfaModal(context);
            }

            _logger.Information("Company File: login completed.");
        }

        /// <summary>
        /// Closes every view of the open company file, after asking while views are open. False
        /// when the user kept them open or a view stayed open.
        /// </summary>
        private bool CloseAllChildForms()
        {
            if (!AllowClosingAllOpenedWindows())
            {
                return false;
            }

            foreach (var viewForm in GetOpenForms(new[] { UIViewType.Welcome }, includeMdi: true))
            {
                ForceCloseViewForm(viewForm);
            }

            foreach (var child in MdiChildren)
            {
                child.Close();
            }

            return MdiChildren.Length == 0 && !GetOpenForms(new[] { UIViewType.Welcome }).Any();
        }

        /// <summary>
        /// Enables the Edit commands that the focused field can carry out: the text commands for a
        /// text field, Select from List for a field with a list to drop down.
        /// </summary>
        private void editMenuStrip_DropDownOpening(object sender, EventArgs e)
        {
            var control = FindActiveControl(ActiveControl);
            var textBox = control as TextBoxBase;
            var hasSelection = textBox != null && textBox.SelectionLength > 0;

            undoDropItem.Enabled = textBox != null && textBox.CanUndo;
            cutDropItem.Enabled = hasSelection && !textBox.ReadOnly;
            copyDropItem.Enabled = hasSelection;
            pasteDropItem.Enabled = textBox != null && !textBox.ReadOnly && Clipboard.ContainsText();
            clearDropItem.Enabled = textBox != null && !textBox.ReadOnly;
            selectDropItem.Enabled = textBox != null;
            selectFrmListDropItem.Enabled = control?.Parent is DevExpress.XtraEditors.GridLookUpEdit
                || (control as UI.Controls.External.ExtPopupContainerEdit ?? control?.Parent as UI.Controls.External.ExtPopupContainerEdit) != null;
        }
    }
}
