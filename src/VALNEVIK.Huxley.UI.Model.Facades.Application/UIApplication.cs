using System;
using System.IO;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Model.Facades.Common;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// The client application as the views see it: its version and its cloud session.
    /// </summary>
    public class UIApplication : IUIApplication
    {
        public UIApplication(VALNEVIK.Huxley.Context.Application application, IServiceFactoryManagerProvider serviceFactoryManagerProvider)
        {
            CloudContext = new CloudContext(VALNEVIK.Huxley.Context.Application.HuxleyVersion);
        }

        /// <summary>The version of the client, the one Program reports.</summary>
        public Version Version => global::VALNEVIK.Huxley.Application.Program.ApplicationVersion;

        public CloudContext CloudContext { get; }

        ICloudContext IUIApplication.CloudContext => CloudContext;

        /// <summary>The file the network diagnostics write their results to.</summary>
        public string GetDiagnosticsLogPath()
        {
            return Path.Combine(AppFolder.GetAppFolderPath(AppFolderType.Local, AppContextType.Global), "Logs", "NetworkDiagnostics.log");
        }

        public string GetCurrentUserDocumentsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }
    }
}
