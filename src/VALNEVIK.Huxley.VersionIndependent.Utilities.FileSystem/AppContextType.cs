namespace VALNEVIK.Huxley.VersionIndependent.Utilities.FileSystem
{
    /// <summary>
    /// Whose folder is meant: the program's own (Global), the signed-in user's, or the one that
    /// every user of the machine shares.
    /// </summary>
    public enum AppContextType
    {
        Global,
        CurrentUser,
        AllUsers
    }
}
