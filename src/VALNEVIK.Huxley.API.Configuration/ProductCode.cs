namespace VALNEVIK.Huxley.API.Configuration
{
    /// <summary>
    /// The product (edition) that a company file is licensed for. The long names are the same
    /// editions as the short ones (Contractor the widest, Enterprise the narrowest), so that the
    /// menu maps and the product hide policy read one file alike.
    /// </summary>
    public enum ProductCode
    {
        PreSetup = 0,
        PA,
        PT,
        AB,
        MD,
        HuxleyContractor = MD,
        HuxleyAccrual = PT,
        HuxleyCashBasis = PA,
        HuxleyEnterprise = AB,
        Payroll = MD + 1,
        SuiteNonPayroll,
        Standard,
        ProductNonPar
    }
}
