using System;
using System.IO;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Model.Facades.Common;
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.UI.Model.Facades.Application
{
    /// <summary>
    /// The client application as the views see it: the core application, the service factories of
    /// its connections and its cloud session.
    /// </summary>
    public class UIApplication : IUIApplication
    {
        private readonly VALNEVIK.Huxley.Context.Application _application;
        private readonly IServiceFactoryManagerProvider _serviceFactoryManagerProvider;

        public UIApplication(VALNEVIK.Huxley.Context.Application application, IServiceFactoryManagerProvider serviceFactoryManagerProvider)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            _serviceFactoryManagerProvider = serviceFactoryManagerProvider ?? throw new ArgumentNullException(nameof(serviceFactoryManagerProvider));
            CloudContext = new CloudContext(VALNEVIK.Huxley.Context.Application.HuxleyVersion);
        }

        /// <summary>The version of the client, the one Program reports.</summary>
        public Version Version => typeof(VALNEVIK.Huxley.Context.Application).Assembly.GetName().Version;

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
