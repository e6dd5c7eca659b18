using System;

namespace VALNEVIK.Huxley.UI.Model.Facades.OnlineBackupRestore
{
    /// <summary>
    /// What an online restore made: the new file in place of the old one.
    /// </summary>
    public class OnlineRestoreDetails
    {
        public Guid OldCompanyFileId { get; set; }

        public Guid NewCompanyFileId { get; set; }

        public string CompanyDisplayName { get; set; }
    }
}
