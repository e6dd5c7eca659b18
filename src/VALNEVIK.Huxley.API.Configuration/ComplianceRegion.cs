namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// The tax and payroll region of a company file. The long names are the same regions as the
    /// short ones.
    /// </summary>
    public enum ComplianceRegion
    {
        Unknown = 0,
        AU = 1,
        NZ = 2,
        CA = 3,
        Australia = AU,
        NewZealand = NZ
    }
}
