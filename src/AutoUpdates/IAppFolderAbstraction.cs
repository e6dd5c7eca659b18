/*
 * Contract resolving a folder path from a folder type and an application context type.
 */
using VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IAppFolderAbstraction
    {
        string GetAppFolderPath(AppFolderType appFolderType, AppContextType appContextType);
    }
}
