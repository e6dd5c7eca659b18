namespace VALNEVIK.Huxley.API.Services.Helpers.MigratorService
{
    /// <summary>
    /// Where a migrated company file was put.
    /// </summary>
    public enum CompanyFileLocation
    {
        None,
        MainDatabase
    }
}
