using System;
using System.IO;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Model.Facades.Company;
using VALNEVIK.Huxley.UI.Model.Facades.Users;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Model.Facades.Common
{
    /// <summary>
    /// The context of the main window: the company file open in the presenter, its user and the
    /// cloud session of the application, read when asked.
    /// </summary>
    public class UIContext : IUIContext
    {
        private readonly IUIApplication _application;

        public UIContext(IUIViewPresenter presenter, IUIApplication application)
        {
            Presenter = presenter;
            _application = application;
        }

        /// <summary>Carries the client's events to whoever listens for them.</summary>
        public static EventPublisher EventPublisher { get; } = new EventPublisher();

        private IUICompanyFile CompanyFile => Presenter?.ActiveCompanyFile;

        public IUIViewPresenter Presenter { get; }

        public Guid Id => IsOnlineFile ? (Guid?)CompanyFileConstants.GetOnlineCompanyFileId(CompanyFile.Id) ?? Guid.Empty : Guid.Empty;

        public bool IsOnlineFile => CompanyFile?.IsOnlineFile ?? false;

        public bool IsReadOnly => CompanyFile?.IsReadOnly ?? false;

        /// <summary>The cloud stand-in signs users in without SMS two-factor.</summary>
        public bool IsMfaSmsEnabled => false;

        public bool LoggedIntoCloud => !string.IsNullOrEmpty(CloudContext?.LoggedInMyUsername);

        /// <summary>Crash reports may be emailed whenever an email address is set up.</summary>
        public bool ShouldDisableEmailing => false;

        public ComplianceRegion ComplianceRegion => ProductProfile?.ComplianceRegion ?? ComplianceRegion.Unknown;

        public Guid? LoginSessionId => CompanyFile?.LoginSessionId;

        public Guid CreationFileId => CompanyFile?.GetDataFileGuid() ?? Guid.Empty;

        public ICompanyLicence CompanyLicence => CompanyFile?.Licence;

        public ICloudContext CloudContext => _application?.CloudContext;

        public IUser CurrentUser => CompanyFile?.CurrentUser;

        public UICompany Company => CompanyFile?.Company;

        public ICompanyPreferences CompanyPreferences => CompanyFile?.CompanyPreferences;

        public IUserPreferences UserPreferences => CompanyFile?.UserPreferences;

        public IUIProductProfile ProductProfile => CompanyFile?.ProductProfile;

        public string GetLocalApplicationDataVersionPath()
        {
            return Directory.CreateDirectory(Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global), _application.Version.ToString(2))).FullName;
        }

        /// <summary>The context only reads from the presenter and the application; it holds nothing to release.</summary>
        public void Dispose()
        {
        }
    }
}
