using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.UI.Model.Facades.Company;
using VALNEVIK.Huxley.UI.Model.Facades.Users;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// What the client knows of the open company file, its user and the cloud session.
    /// </summary>
    public interface IUIContext : IDisposable
    {
        Guid Id { get; }

        bool IsOnlineFile { get; }

        bool IsReadOnly { get; }

        bool IsMfaSmsEnabled { get; }

        bool LoggedIntoCloud { get; }

        bool ShouldDisableEmailing { get; }

        ComplianceRegion ComplianceRegion { get; }

        Guid? LoginSessionId { get; }

        Guid CreationFileId { get; }

        ICompanyLicence CompanyLicence { get; }

        ICloudContext CloudContext { get; }

        IUser CurrentUser { get; }

        UICompany Company { get; }

        ICompanyPreferences CompanyPreferences { get; }

        IUserPreferences UserPreferences { get; }

        IUIProductProfile ProductProfile { get; }

        IUIViewPresenter Presenter { get; }

        /// <summary>The folder of this client version under the user's local data folder.</summary>
        string GetLocalApplicationDataVersionPath();
    }
}
