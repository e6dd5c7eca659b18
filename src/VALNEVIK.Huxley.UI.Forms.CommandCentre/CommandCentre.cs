namespace VALNEVIK.Huxley.UI.Forms.CommandCentre
{
    /// <summary>
    /// The command centre: the home screen of an open company file, one page a module.
    /// </summary>
    public class CommandCentre
    {
        public enum Module
        {
            Accounts,
            Banking,
            Sales,
            TimeBilling,
            Purchases,
            Payroll,
            Inventory,
            CardFile
        }
    }
}
