/*
 * The program's data folders that AppFolder builds paths to.
 */
namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    public enum AppFolderType
    {
        Local,
        Roaming,
        CompanyTemplates
    }
}
