namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// The errors of the application that the user is told about by code. A file that cannot be
    /// opened carries the same number as its ComponentErrorCode.
    /// </summary>
    public enum ExceptionCodes
    {
        Unknown = 0,
        FindServerInstallHistoryNotFoundFailed = 1,
        CompanyFileNotFound = 2,
        FileCorrupted = 1001,
        FileLocked = 1002
    }
}
