using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALNEVIK.AR.Common.Configuration;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Services.CompanyFile;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.RF.Framework;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Welcome;
using VALNEVIK.Huxley.UI.Framework.Presenter;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Model.Facades.Application;
using VALNEVIK.Huxley.UI.Model.Facades.Common;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// The work behind the main window: the company file that is open, the cloud session, and the
    /// checks made before a file opens. Company files are the cloud stand-in's documents, online
    /// ones by id in its folder, offline ones by path.
    /// </summary>
    public class CSMDIParentController : IDisposable
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly UIViewPresenter _presenter;
        private readonly IMessageBoxAlert _messageBoxAlert;
        private readonly CSMDIParentViewModel _viewModel;
        private readonly CompanyFileActivationCheckerFactory _activationCheckerFactory;
        private readonly UIApplication _application;

        public CSMDIParentController(
            UIViewPresenter presenter,
            IMessageBoxAlert messageBoxAlert,
            CSMDIParentViewModel viewModel,
            CompanyFileActivationCheckerFactory activationCheckerFactory,
            UIApplication application,
            IReportFactoryWrapper reportFactoryWrapper = null,
            ITelemetryTracker telemetryTracker = null,
            IAutoUpdateService autoUpdateService = null)
        {
            _presenter = presenter ?? throw new ArgumentNullException(nameof(presenter));
            _messageBoxAlert = messageBoxAlert ?? throw new ArgumentNullException(nameof(messageBoxAlert));
            _viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            _activationCheckerFactory = activationCheckerFactory;
            _application = application ?? throw new ArgumentNullException(nameof(application));
        }

        /// <summary>
        /// Raised before a company file closes; the main window closes its views and sets Handled
        /// when they all closed.
        /// </summary>
        public event EventHandler<HandledEventArgs> CloseAllChildFormsRequest;

        /// <summary>No locator or library server runs beside this client.</summary>
        public static bool AreLocatorAndLibraryServersRunning => false;

        public bool HasCompanyBeenRolledBack { get; private set; }

        /// <summary>Set when an upload stopped because the serial number has to change first.</summary>
        public bool ChangeSerialNumber { get; private set; }

        public bool IsUploadFileFailed { get; set; }

        private IUICompanyFile CompanyFile => _presenter.ActiveCompanyFile;

        public IUIContext GetNewMdiParentContext()
        {
            return new UIContext(_presenter, _application);
        }

        /// <summary>
        /// Closes the open company file after its views. False when a view refused to close.
        /// </summary>
        public bool CloseCompanyFile(bool doBackupCheck = true, bool closingCompanyFileForNewOpenFile = false, bool forceDataImport = false)
        {
            if (CompanyFile == null)
            {
                return true;
            }

            var request = new HandledEventArgs(false);
            CloseAllChildFormsRequest?.Invoke(this, request);
            if (!request.Handled)
            {
                Logger.Information("Company File: close cancelled. Reason=ViewsStillOpen");
                return false;
            }

            _presenter.SetActiveCompanyFile(null);
            Logger.Information("Company File: company file closed.");
            return true;
        }

        /// <summary>
        /// Signs the user in to the cloud through the identity provider client when no one is
        /// signed in. True when a user is signed in.
        /// </summary>
        public bool LogIntoCloud(object owner = null)
        {
            using (var context = GetNewMdiParentContext())
            {
                return OnLogIntoCloud(GetIdamAuthenticator(context).LogIn());
            }
        }

        /// <summary>
        /// As LogIntoCloud, without waiting for the sign-in (with single sign-on, the user signs in
        /// in the browser). Completes at once when a user is already signed in; the main window's
        /// bindings refresh on the calling thread.
        /// </summary>
        public async Task<bool> LogIntoCloudAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            using (var context = GetNewMdiParentContext())
            {
                return OnLogIntoCloud(await GetIdamAuthenticator(context).LogInAsync(cancellationToken));
            }
        }

        public void LogOutFromCloud(bool displayWhatsNew = true)
        {
            _application.CloudContext.CloudSignOut();
            _viewModel.Refresh();
            Logger.Information("Cloud: signed out.");
        }

        /// <summary>
        /// False, after telling the user, when the file does not exist.
        /// </summary>
        public bool CheckCanOpenCompanyFile(string requestedFileName, ref string fileName)
        {
            var exists = CompanyFileConstants.IsCloudFile(fileName)
                ? new Cloud.CompanyFileStore().Get(GetOnlineCompanyFileId(fileName)) != null
                : File.Exists(fileName);
            if (!exists)
            {
                _messageBoxAlert.Show(MessageBoxAlertType.Error, Languages.Welcome_CompanyFile_NotFound, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
            }

            return exists;
        }

        /// <summary>
        /// Tells the user why the file could not be opened; nothing is opened instead.
        /// </summary>
        public bool HandleHuxleyApplicationException(HuxleyApplicationException exception, string fileName, bool selectedInLibraryBrowser, out WelcomeSelectionInformation welcomeSelectionInformation)
        {
            welcomeSelectionInformation = null;
            _messageBoxAlert.Show(MessageBoxAlertType.Error, exception.Message, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
            return true;
        }

        /// <summary>
        /// Tells the user why the file could not be opened; a cloud file that refused the user
        /// logs them out to sign in again.
        /// </summary>
        public bool HandleExceptionOnOpenCompanyFile(bool isCloudFile, string fileName, Exception exception, Action<string> forceCompanyLogout)
        {
            _messageBoxAlert.Show(MessageBoxAlertType.Error, exception.Message, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
            if (isCloudFile && exception is UnauthorizedAccessException)
            {
                forceCompanyLogout(fileName);
            }

            return true;
        }

        /// <summary>
        /// Waits until the file can be seen at its path, checking retries times, delay ms apart.
        /// </summary>
        public bool WaitTillLibraryCacheIsUpdatedWithCompanyFile(string companyFileUri, int delay = 500, int retries = 3)
        {
            for (var attempt = 0; attempt < retries; attempt++)
            {
                if (File.Exists(companyFileUri))
                {
                    return true;
                }

                Thread.Sleep(delay);
            }

            return File.Exists(companyFileUri);
        }

        public bool IsCompanyFileAssumedToBeAServerLibraryFile(string companyFileUri)
        {
            return CompanyFileConstants.IsNetworkModeFile(companyFileUri);
        }

        public bool IsFileReadOnly(string companyFileUri)
        {
            return File.Exists(companyFileUri) && new FileInfo(companyFileUri).IsReadOnly;
        }

        /// <summary>Company files are documents; none is in the old SQL CE format.</summary>
        public bool IsUpgradeToSQLCE4Required(string companyFileUri)
        {
            return false;
        }

        /// <summary>
        /// Asks the licence server whether the account signed in to the cloud is entitled to the
        /// online file; a user who is not signed in signs in first. Else the user is told why the
        /// file does not open.
        /// </summary>
        public bool CheckEntitlementStatus(string companyFileUri)
        {
            if (string.IsNullOrEmpty(_application.CloudContext.LoggedInMyUsername) && !LogIntoCloud())
            {
                _messageBoxAlert.Show(MessageBoxAlertType.Information, "Sign in to open an online company file.", Languages.UserLogin_CannotOpenCompanyFile_Title, MessageBoxAlertButtons.OK);
                return false;
            }

            if (new Cloud.LicenceServer().CheckEntitlement(_application.CloudContext.LoggedInMyUsername, GetOnlineCompanyFileId(companyFileUri), out var message))
            {
                return true;
            }

            Logger.Information("Company File: open refused. Reason=NotEntitled");
            _messageBoxAlert.Show(MessageBoxAlertType.Information, message, Languages.UserLogin_CannotOpenCompanyFile_Title, MessageBoxAlertButtons.OK);
            return false;
        }

        /// <summary>
        /// Checks that the open offline file is activated; one that the licence server does not
        /// activate stays open read-only. Online files are licensed with the cloud subscription.
        /// </summary>
        public void CheckCompanyFileActivation(string companyFileDisplayName)
        {
            if (CompanyFile == null || CompanyFile.IsOnlineFile)
            {
                return;
            }

            var checker = _activationCheckerFactory.Create(CompanyFile.Licence, _presenter, _messageBoxAlert, companyFileDisplayName, new Cloud.LicenceServer(), CompanyFile.CompanyPreferences);
            if (!checker.CheckActivation() && CompanyFile is UICompanyFile companyFile)
            {
                companyFile.IsReadOnly = true;
                Logger.Information("Company File: opened read-only. Reason=NotActivated");
            }
        }

        public bool CanLoadInTray()
        {
            return CompanyFile != null && CompanyFile.IsOnlineFile;
        }

        public bool HasFormsOpen()
        {
            return _presenter.HasFormsOpen();
        }

        /// <summary>The Change Product window is offered while a company file is open.</summary>
        public bool IsChangeProductLevelAllowed()
        {
            return CompanyFile != null;
        }

        /// <summary>No tutorial company files ship with this client.</summary>
        public bool IsTutorialFile()
        {
            return false;
        }

        /// <summary>Library paths are local paths here, so the path is already the network one.</summary>
        public string ConvertLocalAccessModePathToLocalNetworkModePath(string companyFileUri, string separator)
        {
            return companyFileUri;
        }

        public string ConvertLocalAccessModePathToLocalNetworkModePathIfRequired(string companyFileUri, Version companyFileVersion, string separator)
        {
            return companyFileUri;
        }

        public string GetCompanyFileDisplayName(string companyFileUri)
        {
            return CompanyFileInformation.GetCompanyFileNameForDisplay(companyFileUri, true);
        }

        /// <summary>The names of the users logged on to the file; only this client's user can be.</summary>
        public string GetCompanyFileUsersLoggedOn(string companyFileUri)
        {
            return string.Equals(CompanyFile?.Id, companyFileUri, StringComparison.OrdinalIgnoreCase) ? CompanyFile.CurrentUser?.UserName ?? string.Empty : string.Empty;
        }

        /// <summary>The key a company file is remembered by: its cloud id, or its full path.</summary>
        public string GetCompanyFileUriIdentification(string companyFileUri)
        {
            return CompanyFileConstants.IsCloudFile(companyFileUri)
                ? GetOnlineCompanyFileId(companyFileUri).ToString()
                : Path.GetFullPath(companyFileUri).ToLowerInvariant();
        }

        public string GetCustomDictionaryFile()
        {
            using (var context = GetNewMdiParentContext())
            {
                return Path.Combine(context.GetLocalApplicationDataVersionPath(), "CustomDictionary.dic");
            }
        }

        public CloudFileDisplayInfo GetCloudFileDisplayInfo(string companyFileUri)
        {
            var document = new Cloud.CompanyFileStore().Get(GetOnlineCompanyFileId(companyFileUri));
            return new CloudFileDisplayInfo { CompanyFileUri = companyFileUri, DisplayName = document?.DisplayName };
        }

        public CompanyFileVersion GetCloudFileVersion(CloudFileDisplayInfo cloudFileInfo, int applicationMajorVersion, int applicationMinorVersion)
        {
            var document = new Cloud.CompanyFileStore().Get(GetOnlineCompanyFileId(cloudFileInfo.CompanyFileUri))
                ?? throw new HuxleyApplicationException(ExceptionCodes.CompanyFileNotFound);
            return CompanyFileVersion.Parse(document.Version, document.ProductCode, document.ComplianceRegion);
        }

        /// <summary>Reads the version of an offline company file, a document at its path.</summary>
        public CompanyFileVersion GetCompanyFileVersion(string companyFileUri)
        {
            try
            {
                var document = Cloud.CompanyFileStore.ReadFile(companyFileUri);
                return CompanyFileVersion.Parse(document.Version, document.ProductCode, document.ComplianceRegion);
            }
            catch (Exception ex) when (ex is IOException || ex is Newtonsoft.Json.JsonException || ex is NullReferenceException)
            {
                throw new HuxleyApplicationException(ExceptionCodes.FileCorrupted, ex);
            }
        }

        /// <summary>No server is installed beside this client.</summary>
        public IEnumerable<Version> GetInstalledServersVersions(string companyFileUri)
        {
            return new Version[0];
        }

        /// <summary>
        /// A server file opens when this client can read its version; a newer file needs a newer
        /// client, an older one needs the server updated first.
        /// </summary>
        public ProcessOpenNetworkCompanyFileResult ProcessOpenNetworkCompanyFile(string companyFileUri, Version databaseVersion, Version applicationVersion, Version maxClientVersion, Version maxServerVersion, List<Version> sharedVersions)
        {
            var action = databaseVersion > applicationVersion
                ? ProcessOpenNetworkCompanyFileAction.UpdateClient
                : maxServerVersion != null && maxServerVersion < applicationVersion ? ProcessOpenNetworkCompanyFileAction.UpdateServer : ProcessOpenNetworkCompanyFileAction.OpenFile;
            return new ProcessOpenNetworkCompanyFileResult
            {
                ProcessOpenNetworkCompanyFileAction = action,
                OpenInVersion = action == ProcessOpenNetworkCompanyFileAction.UpdateClient ? databaseVersion : applicationVersion,
                FileRequiresUpgrade = databaseVersion < applicationVersion,
                FileIsUpgradableInCurrentVersion = databaseVersion <= applicationVersion
            };
        }

        /// <summary>Compares the file's major.minor with the client's.</summary>
        public VersionCompare GetVersionCompareValue(Version schemaVersion)
        {
            var applicationVersion = new Version(_application.Version.Major, _application.Version.Minor);
            var fileVersion = new Version(schemaVersion.Major, schemaVersion.Minor);
            return fileVersion < applicationVersion ? VersionCompare.LessThanAppVersion
                : fileVersion > applicationVersion ? VersionCompare.GreaterThanAppVersion
                : VersionCompare.EqualsAppVersion;
        }

        public IdamAuthenticator GetIdamAuthenticator(IUIContext context)
        {
            return new IdamAuthenticator(IdamClient.Instance, context);
        }

        public UIViewType BankFeedsWindowToLaunch()
        {
            return UIViewType.BankFeedsCentre;
        }

        /// <summary>
        /// Moves the open offline file online, after the user agrees and signs in to the cloud,
        /// whose library the file goes into; the file is closed first. Null when the user
        /// declined or did not sign in, when a view refused to close, when the file needs a
        /// serial number first (ChangeSerialNumber set) or when the upload failed
        /// (IsUploadFileFailed set).
        /// </summary>
        public CompanyFileInformation InitiateCompanyFileUpload()
        {
            ChangeSerialNumber = false;
            var document = ReadOfflineCompanyFile(CompanyFile?.Id);
            if (document == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(document.SerialNumber))
            {
                ChangeSerialNumber = true;
                return null;
            }

            var answer = _messageBoxAlert.Show(MessageBoxAlertType.Question, "Move " + document.DisplayName + " online? The file is copied into the company file library, and from then on you work in the online file.", "Go Online", MessageBoxAlertButtons.OKCancel);
            if (answer != DialogResult.OK || !LogIntoCloud())
            {
                return null;
            }

            // The offline file closes before it goes online, so only the online file opens after
            // it; a close that a view refuses ends the upload.
            if (!CloseCompanyFile(closingCompanyFileForNewOpenFile: true))
            {
                Logger.Information("Company File: upload cancelled. Reason=CompanyFileCloseCancelled");
                return null;
            }

            return Upload(document);
        }

        /// <summary>
        /// Moves the offline file at companyFileUri online, asking for its serial number when it
        /// has none, once the user is signed in to the cloud. Null when the user gave no serial
        /// number or did not sign in, or when the upload failed (IsUploadFileFailed set).
        /// </summary>
        public CompanyFileInformation UploadOfflineCompanyFile(string companyFileUri)
        {
            var document = ReadOfflineCompanyFile(companyFileUri);
            if (document != null && string.IsNullOrWhiteSpace(document.SerialNumber))
            {
                document = ChangeSerialNumberOf(companyFileUri) == ChangeSerialNumberReturnStatus.SerialNumberWasChanged ? ReadOfflineCompanyFile(companyFileUri) : null;
            }

            return document != null && LogIntoCloud() ? Upload(document) : null;
        }

        /// <summary>Asks for the serial number of the open offline file and writes it into the file.</summary>
        public ChangeSerialNumberReturnStatus ShowChangeSerialNumber()
        {
            return ChangeSerialNumberOf(CompanyFile?.Id);
        }

        /// <summary>The Connected Apps page of the open file.</summary>
        public (string url, object id) GetAppConnectionsData()
        {
            return (CloudClientConfigurationSection.Configuration.CollaborationServicesUrl + "/apps", CompanyFile?.GetDataFileGuid());
        }

        /// <summary>Saved with the user's preferences in the document of the open company file.</summary>
        public void SetShowFieldHelpUserPreference(bool showFieldHelp)
        {
            var companyFileUri = CompanyFile?.Id;
            if (companyFileUri == null)
            {
                return;
            }

            var store = new Cloud.CompanyFileStore();
            var document = CompanyFileConstants.IsCloudFile(companyFileUri)
                ? store.Get(GetOnlineCompanyFileId(companyFileUri))
                : Cloud.CompanyFileStore.ReadFile(companyFileUri);
            document.Preferences["ShowFieldHelp"] = showFieldHelp.ToString();
            if (CompanyFileConstants.IsCloudFile(companyFileUri))
            {
                store.Save(document);
            }
            else
            {
                Cloud.CompanyFileStore.WriteFile(companyFileUri, document);
            }

            Logger.Information("Show field help set to {0}.", showFieldHelp);
        }

        /// <summary>No Retail Manager is connected to this client, so there is nothing to import.</summary>
        public void ImportRetailManagerTask()
        {
            Logger.Information("Retail Manager import skipped: no Retail Manager is connected.");
        }

        /// <summary>Feature settings come from FeatureManager, which has no service to ask.</summary>
        public void RetrieveFeatureSettings(CancellationToken cancellationToken)
        {
            Logger.Information("Feature settings: none to retrieve.");
        }

        public void LoadMerchantConfigurationFromExternalServices()
        {
            Logger.Information("Merchant configuration: no external payment service is configured.");
        }

        public void ShowActivationWizard()
        {
            Activate();
        }

        public void ShowConfirmationWizard()
        {
            Activate();
        }

        public void ShowRemindAssignUserRoles()
        {
            Logger.Information("User roles: every user of the file has its rights.");
        }

        public void ShowToDoList()
        {
            _presenter.ShowUIView(UIViewType.ToDoList, EntityInfo.Empty);
        }

        public void ResetPostLoginProcessing()
        {
            HasCompanyBeenRolledBack = false;
            ChangeSerialNumber = false;
            IsUploadFileFailed = false;
        }

        /// <summary>The company file documents keep no employee benefits, so there is no task to show.</summary>
        public void ShowEmployeeBenefitsTask()
        {
            Logger.Information("Employee benefits: no task to show.");
        }

        public void Dispose()
        {
            CloseAllChildFormsRequest = null;
        }

        /// <summary>
        /// Asks the licence server to activate the open file, telling the user what it answered.
        /// </summary>
        private bool Activate()
        {
            var licence = CompanyFile?.Licence;
            var activated = new Cloud.LicenceServer().Activate(licence?.SerialNumber, licence?.DataFileGuid ?? Guid.Empty, out var message);
            if (!activated)
            {
                _messageBoxAlert.Show(MessageBoxAlertType.Error, message, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
            }

            return activated;
        }

        private ChangeSerialNumberReturnStatus ChangeSerialNumberOf(string companyFileUri)
        {
            var document = ReadOfflineCompanyFile(companyFileUri);
            var serialNumber = document == null ? null : _presenter.ShowUIViewDialog(UIViewType.ChangeSerialNumber, new EntityInfo(document.SerialNumber)) as string;
            if (string.IsNullOrWhiteSpace(serialNumber))
            {
                return ChangeSerialNumberReturnStatus.Cancelled;
            }

            document.SerialNumber = serialNumber;
            Cloud.CompanyFileStore.WriteFile(companyFileUri, document);
            Logger.Information("Company File: serial number changed.");
            return ChangeSerialNumberReturnStatus.SerialNumberWasChanged;
        }

        /// <summary>
        /// The document of an offline company file; null, with IsUploadFileFailed set after telling
        /// the user, when there is none or it can't be read.
        /// </summary>
        private Cloud.CompanyFileDocument ReadOfflineCompanyFile(string companyFileUri)
        {
            IsUploadFileFailed = false;
            Cloud.CompanyFileDocument document = null;
            try
            {
                document = companyFileUri == null || CompanyFileConstants.IsCloudFile(companyFileUri) ? null : Cloud.CompanyFileStore.ReadFile(companyFileUri);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is Newtonsoft.Json.JsonException)
            {
                Logger.WarningException("Company File: offline company file could not be read.", ex);
            }

            if (document == null)
            {
                IsUploadFileFailed = true;
                _messageBoxAlert.Show(MessageBoxAlertType.Error, Languages.Welcome_CompanyFile_NotFound, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
            }

            return document;
        }

        /// <summary>Copies the offline file's document into the library as a new online file.</summary>
        private CompanyFileInformation Upload(Cloud.CompanyFileDocument document)
        {
            try
            {
                document.IsOnline = true;
                var online = new Cloud.CompanyFileStore().Create(document);
                Logger.Information("Company File: offline company file uploaded. CompanyFileId={0}", online.Id);
                return new CompanyFileInformation { CompanyFileName = CompanyFileConstants.GetOnlineCompanyFileName(online.Id), CompanyFileDisplayName = online.DisplayName };
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                IsUploadFileFailed = true;
                _messageBoxAlert.Show(MessageBoxAlertType.Error, ex.Message, Languages.Generic_UnableToPerformThisAction, MessageBoxAlertButtons.OK);
                return null;
            }
        }

        private bool OnLogIntoCloud(bool signedIn)
        {
            _viewModel.Refresh();
            return signedIn;
        }

        private static Guid GetOnlineCompanyFileId(string companyFileUri)
        {
            return (Guid?)CompanyFileConstants.GetOnlineCompanyFileId(companyFileUri) ?? Guid.Empty;
        }
    }
}
