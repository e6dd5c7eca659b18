namespace VALNEVIK.Huxley.UI.API.Base
{
    /// <summary>
    /// The preferences stored in a company file.
    /// </summary>
    public interface ICompanyPreferences
    {
        bool UseRetailManager { get; }

        bool UseMultiCurrency2 { get; }

        bool IsPayrollSetupComplete { get; }
    }
}
