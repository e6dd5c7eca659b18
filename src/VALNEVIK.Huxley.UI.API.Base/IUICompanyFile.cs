using System;
using System.Threading;
using VALNEVIK.Huxley.UI.Model.Facades.Company;
using VALNEVIK.Huxley.UI.Model.Facades.Users;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// A company file that is open in the client, with the user logged in to it.
    /// </summary>
    public interface IUICompanyFile
    {
        event EventHandler Closed;

        /// <summary>The file's URI: a path, or CLOUD: and the id for an online file.</summary>
        string Id { get; }

        bool IsOnlineFile { get; }

        bool IsReadOnly { get; }

        /// <summary>Cancelled when the file closes, so work started for it stops.</summary>
        CancellationTokenSource CancellationTokenSource { get; }

        IUser CurrentUser { get; }

        UICompany Company { get; }

        ICompanyPreferences CompanyPreferences { get; }

        IUserPreferences UserPreferences { get; }

        Guid? LoginSessionId { get; }

        ICompanyLicence Licence { get; }

        IUIProductProfile ProductProfile { get; }

        /// <summary>Values kept for the length of the login.</summary>
        ISessionStore SessionStore { get; }

        Guid GetDataFileGuid();

        /// <summary>False when the file no longer holds the user's login, changed from elsewhere.</summary>
        bool IsLoginCurrent();

        /// <summary>Releases what the file holds once the client is done with it.</summary>
        void Cleanup();
    }
}
