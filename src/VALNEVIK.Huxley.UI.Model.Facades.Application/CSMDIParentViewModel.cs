/*
 * Provides the state the main window binds to: the caption, status-bar texts, flags for showing
 * and enabling menus, and fixed launch parameters for module commands. Nearly every value is
 * computed when read, from the presenter's active company file and the application's cloud
 * context, rather than stored. One Refresh, which raises PropertyChanged with an empty name, is
 * therefore enough for bindings to read everything again. Refresh runs when the presenter reports
 * a change of active company file, and when any of the four stored flags actually changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Enums;
using VALNEVIK.Huxley.UI.Forms.CommandCentre;
using VALNEVIK.Huxley.Utilities.Context;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// What the main window shows: its title, status bar and which menus are on. Every value is
    /// read from the open company file and the cloud session, and a change to either is raised as
    /// a change of all properties.
    /// </summary>
    public class CSMDIParentViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Fixed parts of the caption and of the About menu text.
        /// </summary>
        private const string ProductName = "AccountRight";
        private const string ProviderName = "VALNEVIK";

        private readonly IUIViewPresenter _presenter;
        private readonly IUIApplication _application;
        /// <summary>
        /// Apart from the injected services, these four flags are the only stored state, and all of
        /// them are set through SetAndRefresh.
        /// </summary>
        private bool _showProviderInAppTitle;
        private bool _showVersionInAppTitle;
        private bool _showRegionInAppTitle;
        private bool _openImportAssistApplication;

        public CSMDIParentViewModel(IUIViewPresenter presenter, IUIApplication application)
        {
            // Both services are required because nearly every property uses them. A null argument
            // fails here rather than on a later binding read.
            _presenter = presenter ?? throw new ArgumentNullException(nameof(presenter));
            _application = application ?? throw new ArgumentNullException(nameof(application));
            // With this handler, any reported change of the active file raises every property
            // again.
            _presenter.ActiveCompanyFileChanged += (sender, e) => Refresh();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Read through the presenter on each access, so properties always follow the current file;
        /// null means no file is open.
        /// </summary>
        private IUICompanyFile CompanyFile => _presenter.ActiveCompanyFile;

        /// <summary>
        /// True only when an open file is not online. With no file open it is false, which turns
        /// off every offline-only menu below.
        /// </summary>
        private bool IsOfflineFileOpen => CompanyFile != null && !CompanyFile.IsOnlineFile;

        public bool ShowProviderInAppTitle
        {
            get => _showProviderInAppTitle;
            set => SetAndRefresh(ref _showProviderInAppTitle, value);
        }

        public bool ShowVersionInAppTitle
        {
            get => _showVersionInAppTitle;
            set => SetAndRefresh(ref _showVersionInAppTitle, value);
        }

        public bool ShowRegionInAppTitle
        {
            get => _showRegionInAppTitle;
            set => SetAndRefresh(ref _showRegionInAppTitle, value);
        }

        /// <summary>For example "VALNEVIK AccountRight 2024.1 (AU) - Clearwater Ltd".</summary>
        public string ApplicationCaption
        {
            get
            {
                // The caption is built in the order provider/product, version, region, company.
                // With the provider and region shown, the version hidden, an AU file and no
                // company name, the result is "VALNEVIK AccountRight (AU)".
                var caption = ShowProviderInAppTitle ? ProviderName + " " + ProductName : ProductName;
                if (ShowVersionInAppTitle)
                {
                    // ToString(2) keeps only the major and minor parts of the version.
                    caption += " " + _application.Version.ToString(2);
                }

                // A missing file or product profile counts as Unknown, and the check below keeps
                // Unknown out of the caption even when the region flag is on.
                var region = CompanyFile?.ProductProfile?.ComplianceRegion ?? ComplianceRegion.Unknown;
                if (ShowRegionInAppTitle && region != ComplianceRegion.Unknown)
                {
                    caption += " (" + region + ")";
                }

                var companyName = CompanyFile?.Company?.CompanyName;
                // A null or empty company name leaves the caption without the " - " separator.
                return string.IsNullOrEmpty(companyName) ? caption : caption + " - " + companyName;
            }
        }

        /// <summary>
        /// The ampersand makes A the access key of the menu item.
        /// </summary>
        public string AboutApplicationMenuText => "&About " + ProductName;

        public bool HasOpenCompanyFile => CompanyFile != null;

        public bool IsLoggedIntoOnlineCompanyFile => CompanyFile != null && CompanyFile.IsOnlineFile;

        /// <summary>
        /// Signed in means the cloud context exists and carries a non-empty username.
        /// </summary>
        public bool LoggedIntoCloud => !string.IsNullOrEmpty(_application.CloudContext?.LoggedInMyUsername);

        public bool AllowLogIntoCloud => !LoggedIntoCloud;

        /// <summary>
        /// Backup, product level and the users status item depend only on a file being open.
        /// LearnAboutAccountRight is the opposite and shows only when no file is open.
        /// </summary>
        public bool AllowBackupAndRestore => HasOpenCompanyFile;

        public bool AllowChangeProductLevel => HasOpenCompanyFile;

        /// <summary>Only offline files are activated and confirmed from this client.</summary>
        public bool AllowActivation => IsOfflineFileOpen;

        public bool IsActivationEnabled => IsOfflineFileOpen;

        public bool AllowConfirmation => IsOfflineFileOpen;

        public bool IsConfirmationEnabled => IsOfflineFileOpen;

        public bool IsChangeSerialNumberAvailable => IsOfflineFileOpen;

        public bool UploadCompanyFileMenuVisible => IsOfflineFileOpen;

        public bool UploadCompanyFileMenuEnabled => IsOfflineFileOpen;

        public bool IsLearnAboutAccountRightAvailable => !HasOpenCompanyFile;

        public bool IsLearnHowToGoOnlineAvailable => IsOfflineFileOpen;

        public bool IsStatusUsersMenuVisible => HasOpenCompanyFile;

        /// <summary>The taxable payments report is lodged in Australia only.</summary>
        public bool IsPrintTaxablePaymentMenuVisible => CompanyFile?.ProductProfile?.ComplianceRegion == ComplianceRegion.AU;

        /// <summary>The app setting DiagnosticMode shows the Help › Diagnostics menu.</summary>
        public bool DiagnosticMode => ConfigurationHelper.Instance.GetAppSetting("DiagnosticMode", false);

        /// <summary>Online files show the cloud icon beside Setup › User Access.</summary>
        public ToolStripItemDisplayStyle SetupUsersMenuDisplayStyle => IsLoggedIntoOnlineCompanyFile ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;

        /// <summary>
        /// Three cases: no file gives None, an online file gives OnlineDataFile, and any other open
        /// file gives OfflineDataFile.
        /// </summary>
        public CompanyFileType CompanyFileType => CompanyFile == null ? CompanyFileType.None : CompanyFile.IsOnlineFile ? CompanyFileType.OnlineDataFile : CompanyFileType.OfflineDataFile;

        public string CompanyFileTypeDescription => CompanyFile == null ? string.Empty : CompanyFile.IsOnlineFile ? "Online" : "Offline";

        public string StatusBarText => CompanyFile?.Company?.CompanyName ?? string.Empty;

        /// <summary>
        /// LoggedIntoCloud has already checked both the context and the username, so the context is
        /// only dereferenced when both are present.
        /// </summary>
        public string StatusBarSignedInText => LoggedIntoCloud ? "Signed in as " + _application.CloudContext.LoggedInMyUsername : "Not signed in";

        /// <summary>Set while the main window runs in Import Assist mode.</summary>
        public bool OpenImportAssistApplication
        {
            get => _openImportAssistApplication;
            set => SetAndRefresh(ref _openImportAssistApplication, value);
        }

        /// <summary>
        /// Follows the stored flag and changes with it, because SetAndRefresh raises every
        /// property.
        /// </summary>
        public bool AllowOpenImportAssistApplication => OpenImportAssistApplication;

        /// <summary>
        /// Parameter arrays passed to the module launch commands. Every read returns a new array
        /// holding the module; the FindTransactions arrays also say what kind of search to run.
        /// </summary>
        public object[] CommandCentreAccountsLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Accounts };
        public object[] CommandCentreBankingLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Banking };
        public object[] CommandCentreCardFileLaunchEntityInfoParameters => new object[] { CommandCentre.Module.CardFile };
        public object[] CommandCentreInventoryLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Inventory };
        public object[] CommandCentrePayrollLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Payroll };
        public object[] CommandCentrePurchasesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Purchases };
        public object[] CommandCentreSalesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Sales };
        public object[] CommandCentreTimeBillingLaunchEntityInfoParameters => new object[] { CommandCentre.Module.TimeBilling };

        public object[] TodoListAccountLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Accounts };
        public object[] TodoListBankingLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Banking };
        public object[] TodoListCardFileLaunchEntityInfoParameters => new object[] { CommandCentre.Module.CardFile };
        public object[] TodoListInventoryLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Inventory };
        public object[] TodoListPayrollLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Payroll };
        public object[] TodoListPurchasesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Purchases };
        public object[] TodoListSalesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Sales };
        public object[] TodoListTimeBillingLaunchEntityInfoParameters => new object[] { CommandCentre.Module.TimeBilling };

        public object[] FindTransactionsAccountLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Accounts, FindTransactionsType.Account };
        /// <summary>
        /// Banking searches by account, the same as the Accounts module.
        /// </summary>
        public object[] FindTransactionsBankingLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Banking, FindTransactionsType.Account };
        public object[] FindTransactionsCardFileLaunchEntityInfoParameters => new object[] { CommandCentre.Module.CardFile, FindTransactionsType.Card };
        public object[] FindTransactionsInventoryLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Inventory, FindTransactionsType.Item };
        public object[] FindTransactionsPayrollLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Payroll, FindTransactionsType.Payroll };
        public object[] FindTransactionsPurchasesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Purchases, FindTransactionsType.Purchase };
        public object[] FindTransactionsSalesLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Sales, FindTransactionsType.Sale };

        public object[] TransactionJournalAccountsEntityInfoParameters => new object[] { CommandCentre.Module.Accounts };
        public object[] TransactionJournalBankingEntityInfoParameters => new object[] { CommandCentre.Module.Banking };
        public object[] TransactionJournalInventoryEntityInfoParameters => new object[] { CommandCentre.Module.Inventory };
        public object[] TransactionJournalPayrollEntityInfoParameters => new object[] { CommandCentre.Module.Payroll };
        public object[] TransactionJournalPurchasesEntityInfoParameters => new object[] { CommandCentre.Module.Purchases };
        public object[] TransactionJournalSalesEntityInfoParameters => new object[] { CommandCentre.Module.Sales };

        /// <summary>
        /// Credits are settled from Sales and debits from Purchases.
        /// </summary>
        public object[] SettleReturnsCreditsLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Sales };
        public object[] SettleReturnsDebitsLaunchEntityInfoParameters => new object[] { CommandCentre.Module.Purchases };

        /// <summary>Raises a change of every property, so bindings read them all again.</summary>
        public void Refresh()
        {
            // By the INotifyPropertyChanged convention, an empty property name means every
            // property changed. The null check skips raising the event when nobody is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }

        private void SetAndRefresh(ref bool field, bool value)
        {
            // Raising only on a real change stops a set to the same value from causing a full
            // rebind.
            if (field != value)
            {
                field = value;
                Refresh();
            }
        }
    }
}
