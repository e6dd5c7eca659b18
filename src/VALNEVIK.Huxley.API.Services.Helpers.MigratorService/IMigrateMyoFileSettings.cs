namespace VALNEVIK.Huxley.API.Services.Helpers.MigratorService
{
    /// <summary>
    /// What migrating a legacy company file did.
    /// </summary>
    public interface IMigrateMyoFileSettings
    {
        CompanyFileLocation FileLocation { get; }

        bool MigrationPerformed { get; }

        /// <summary>The migrated company file's URI.</summary>
        string MigratedDatabaseInfo { get; }
    }
}
