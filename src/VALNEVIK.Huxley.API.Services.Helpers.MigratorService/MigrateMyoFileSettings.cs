namespace VALNEVIK.Huxley.API.Services.Helpers.MigratorService
{
    /// <summary>
    /// What migrating a legacy company file did.
    /// </summary>
    public class MigrateMyoFileSettings : IMigrateMyoFileSettings
    {
        public CompanyFileLocation FileLocation { get; set; }

        public bool MigrationPerformed { get; set; }

        public string MigratedDatabaseInfo { get; set; }
    }
}
