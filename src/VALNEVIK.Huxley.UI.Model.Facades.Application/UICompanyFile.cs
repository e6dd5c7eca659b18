using System;
using System.IO;
using System.Linq;
using System.Threading;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Model.Facades.Company;
using VALNEVIK.Huxley.UI.Model.Facades.Users;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// A company file opened in the client: the cloud stand-in's document of an online file
    /// ("CLOUD:" and its id), or the document at the path of an offline one, with the user logged
    /// in to it.
    /// </summary>
    public class UICompanyFile : IUICompanyFile, ICompanyLicence, ISessionStore
    {
        private readonly Cloud.CompanyFileDocument _document;
        private readonly UICompanyPreferences _preferences;
        private bool _cleanedUp;

        private UICompanyFile(string companyFileUri, Cloud.CompanyFileDocument document)
        {
            _document = document;
            _preferences = new UICompanyPreferences(document.Preferences);
            Id = companyFileUri;
            Company = new UICompany { CompanyName = document.CompanyName };
            Enum.TryParse(document.ProductCode, true, out ProductCode productCode);
            Enum.TryParse(document.ComplianceRegion, true, out ComplianceRegion complianceRegion);
            ProductProfile = new UIProductProfile(complianceRegion, productCode);
        }

        public event EventHandler Closed;

        public string Id { get; }

        public bool IsOnlineFile => CompanyFileConstants.IsCloudFile(Id);

        /// <summary>Set when the file may only be read, as an offline file that is not activated.</summary>
        public bool IsReadOnly { get; set; }

        public CancellationTokenSource CancellationTokenSource { get; } = new CancellationTokenSource();

        public IUser CurrentUser { get; private set; }

        public UICompany Company { get; }

        public ICompanyPreferences CompanyPreferences => _preferences;

        public IUserPreferences UserPreferences => _preferences;

        public Guid? LoginSessionId { get; private set; }

        public ICompanyLicence Licence => this;

        public IUIProductProfile ProductProfile { get; }

        public ISessionStore SessionStore => this;

        Guid? ICompanyLicence.DataFileGuid => _document.DataFileGuid;

        string ICompanyLicence.SerialNumber => _document.SerialNumber;

        /// <summary>
        /// The document of the file, or null when there is none at the reference.
        /// </summary>
        public static UICompanyFile Open(string companyFileUri)
        {
            Cloud.CompanyFileDocument document;
            if (CompanyFileConstants.IsCloudFile(companyFileUri))
            {
                document = new Cloud.CompanyFileStore().Get(CompanyFileConstants.GetOnlineCompanyFileId(companyFileUri).Value);
            }
            else
            {
                document = File.Exists(companyFileUri) ? Cloud.CompanyFileStore.ReadFile(companyFileUri) : null;
            }

            return document == null ? null : new UICompanyFile(companyFileUri, document);
        }

        /// <summary>
        /// Logs the user in when the file has a user of that name (in any case) with that password.
        /// </summary>
        public bool LogIn(string userName, string password)
        {
            var user = _document.Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)
                                                           && (u.Password ?? string.Empty) == (password ?? string.Empty));
            if (user == null)
            {
                return false;
            }

            CurrentUser = new UIUser(user.UserName, user.Entitlements, user.Role);
            LoginSessionId = Guid.NewGuid();
            return true;
        }

        /// <summary>
        /// False when the file no longer holds the login: since the user logged in, they were
        /// removed from the file or their password changed.
        /// </summary>
        public bool IsLoginCurrent()
        {
            var loggedIn = _document.Users.FirstOrDefault(u => string.Equals(u.UserName, CurrentUser?.UserName, StringComparison.OrdinalIgnoreCase));
            var now = Open(Id)?._document.Users.FirstOrDefault(u => string.Equals(u.UserName, CurrentUser?.UserName, StringComparison.OrdinalIgnoreCase));
            return CurrentUser == null || (loggedIn != null && now != null && (now.Password ?? string.Empty) == (loggedIn.Password ?? string.Empty));
        }

        /// <summary>Writes the file again as one of the client version (major.minor).</summary>
        public void Upgrade(Version version)
        {
            _document.Version = version.ToString(2);
            if (IsOnlineFile)
            {
                new Cloud.CompanyFileStore().Save(_document);
            }
            else
            {
                Cloud.CompanyFileStore.WriteFile(Id, _document);
            }
        }

        public Guid GetDataFileGuid()
        {
            return _document.DataFileGuid;
        }

        /// <summary>Nothing stores a value during a login, so each read gives its default.</summary>
        public int GetInt(string key, int defaultValue)
        {
            return defaultValue;
        }

        /// <summary>Stops the work started for the file and raises Closed, once.</summary>
        public void Cleanup()
        {
            if (_cleanedUp)
            {
                return;
            }

            _cleanedUp = true;
            CancellationTokenSource.Cancel();
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
