/*
 * A company file's licence identity. When DataFileGuid is null, the activation checker sends
 * Guid.Empty.
 */
using System;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public interface ICompanyLicence
    {
        Guid? DataFileGuid { get; }

        string SerialNumber { get; }
    }
}
