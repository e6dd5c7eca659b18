namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// The product (edition) that a company file is licensed for.
    /// </summary>
    public enum ProductCode
    {
        PreSetup = 0,
        PA,
        PT,
        AB,
        MD,
        HuxleyContractor,
        HuxleyAccrual,
        HuxleyCashBasis,
        HuxleyEnterprise,
        Payroll,
        SuiteNonPayroll,
        Standard,
        ProductNonPar
    }
}
