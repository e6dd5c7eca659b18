using System;

namespace VALNEVIK.Huxley.UI.Controllers.Application
{
    /// <summary>
    /// The decision on opening a file in a server library, and the client version to open it in.
    /// </summary>
    public class ProcessOpenNetworkCompanyFileResult
    {
        public ProcessOpenNetworkCompanyFileAction ProcessOpenNetworkCompanyFileAction { get; set; }

        public Version OpenInVersion { get; set; }

        public bool FileRequiresUpgrade { get; set; }

        public bool FileIsUpgradableInCurrentVersion { get; set; }
    }
}
