using System;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// What the client knows of the open company file, its user and the cloud session.
    /// </summary>
    public interface IUIContext : IDisposable
    {
        Guid Id { get; }

        bool IsOnlineFile { get; }

        ComplianceRegion ComplianceRegion { get; }

        Guid? LoginSessionId { get; }

        ICompanyLicence CompanyLicence { get; }

        ICloudContext CloudContext { get; }
    }
}
