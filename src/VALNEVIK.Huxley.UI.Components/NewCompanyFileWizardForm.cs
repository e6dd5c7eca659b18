/*
 * Create turns the controls into one CompanyFileDocument, then hands it to CompanyFileStore.Create
 * when Online is chosen, or writes it to disk with CompanyFiles.TryWriteNew when Offline is
 * chosen. The storage choice enables the path box only for Offline. Each edit of the company name
 * replaces the path with CompanyFiles.DefaultPath, so a path chosen earlier is lost when the name
 * changes afterwards. A missing name or a failed write returns Refuse and leaves the wizard open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cloud;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Framework.ControllerToView;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// The new company file wizard: the company, its region and product, and the file's first
    /// user, who holds every right. The file is made online in the company file library, or
    /// offline as a file on this computer. Its result is a WizardCloseEventArgs holding the
    /// NewCompanyFileSettings and the NewCompanyFileReturnStatus.
    /// </summary>
    public class NewCompanyFileWizardForm : DialogViewForm
    {
        /// <summary>
        /// These strings are both the storage combo box's items and the values that SelectedItem is
        /// compared with; RestoreForm reuses them, so rewording them changes both forms.
        /// </summary>
        internal const string Online = "Online, in the company file library";
        internal const string Offline = "Offline, in a file on this computer";

        private readonly TextBox _companyName;
        private readonly ComboBox _region;
        private readonly ComboBox _product;
        private readonly TextBox _userName;
        private readonly TextBox _password;
        private readonly ComboBox _storage;
        private readonly TextBox _filePath;
        private readonly CheckBox _payrollSchedules;

        public NewCompanyFileWizardForm(EntityInfo entityInfo)
            : base(UIViewType.NewCompanyFileWizard, entityInfo, "New Company File")
        {
            _companyName = AddTextBox("companyName", "Company name");
            // Format shows each region's localised full name, while SelectedItem stays the enum
            // value whose ToString is stored in the document.
            _region = AddComboBox("region", "Region", ComplianceRegion.AU, ComplianceRegion.NZ);
            _region.Format += (sender, e) => e.Value = ((ComplianceRegion)e.ListItem).GetLocalisedText(null, "FullName");
            // Distinct matters because Enum.GetValues returns one entry per name, so names sharing
            // a value would otherwise appear twice.
            _product = AddComboBox("product", "Product", Enum.GetValues(typeof(ProductCode)).Cast<ProductCode>().Where(p => p != ProductCode.PreSetup).Distinct().Cast<object>().ToArray());
            _userName = AddTextBox("userName", "First user", "Administrator");
            _password = AddTextBox("password", "Password", password: true);
            _storage = AddComboBox("storage", "Keep the file", Online, Offline);
            _filePath = AddPathBox("filePath", "File", string.Empty, () => new SaveFileDialog { Filter = CompanyFiles.Filter });
            _filePath.Enabled = false;
            _storage.SelectedIndexChanged += (sender, e) => _filePath.Enabled = Equals(_storage.SelectedItem, Offline);
            // This fires on every keystroke and overwrites any path picked with the browse dialog.
            _companyName.TextChanged += (sender, e) => _filePath.Text = CompanyFiles.DefaultPath(_companyName.Text.Trim(), CompanyFiles.Extension);
            _payrollSchedules = AddCheckBox("payrollSchedules", "Set up the payroll calendar next");
            AddButtons("Create", Create);
        }

        private object Create()
        {
            var companyName = _companyName.Text.Trim();
            // Only the company name and user name are required, both after trimming; an empty
            // password is accepted.
            if (companyName.Length == 0 || _userName.Text.Trim().Length == 0)
            {
                return Refuse("Enter the company name and the name of the first user.");
            }

            var document = new CompanyFileDocument
            {
                DisplayName = companyName,
                CompanyName = companyName,
                Version = CompanyFiles.ClientVersion,
                ProductCode = _product.SelectedItem.ToString(),
                ComplianceRegion = _region.SelectedItem.ToString(),
                IsOnline = Equals(_storage.SelectedItem, Online)
            };
            // Listing every SystemEntitlementId name gives the first user all rights; the user
            // name is trimmed but the password is stored as typed.
            document.Users.Add(new CompanyFileUser { UserName = _userName.Text.Trim(), Password = _password.Text, Entitlements = Enum.GetNames(typeof(SystemEntitlementId)).ToList() });

            // DatabaseFileName is the company name for both online and offline files.
            var settings = new NewCompanyFileSettings { DatabaseFileName = companyName };
            if (document.IsOnline)
            {
                // The store assigns the Id, and CreatedFilePath is derived from that Id rather
                // than from a disk path.
                settings.OnlineCompanyFileId = new CompanyFileStore().Create(document).Id;
                settings.CreatedFilePath = CompanyFileConstants.GetOnlineCompanyFileName(settings.OnlineCompanyFileId);
            }
            else
            {
                // The typed path goes through WithExtension with CompanyFiles.Extension, and that
                // same path is reported as CreatedFilePath.
                var path = CompanyFiles.WithExtension(_filePath.Text.Trim(), CompanyFiles.Extension);
                if (!CompanyFiles.TryWriteNew(path, document, out var reason))
                {
                    return Refuse(reason);
                }

                settings.CreatedFilePath = path;
            }

            // The payroll check box only picks the return status; the settings are the same either
            // way.
            return new WizardCloseEventArgs(settings, _payrollSchedules.Checked ? NewCompanyFileReturnStatus.CreateSuccessWithSchedules : NewCompanyFileReturnStatus.CreateSuccess);
        }
    }
}
