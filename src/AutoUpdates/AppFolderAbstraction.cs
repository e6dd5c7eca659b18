/*
 * Instance wrapper that forwards each folder path request, unchanged, to the static
 * AppFolder.GetAppFolderPath, so callers can depend on IAppFolderAbstraction instead.
 */
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class AppFolderAbstraction : IAppFolderAbstraction
    {
        public string GetAppFolderPath(AppFolderType appFolderType, AppContextType appContextType)
        {
            return AppFolder.GetAppFolderPath(appFolderType, appContextType);
        }
    }
}
