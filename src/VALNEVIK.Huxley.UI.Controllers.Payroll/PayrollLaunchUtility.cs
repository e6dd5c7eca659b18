using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.UI.Controllers.Payroll
{
    /// <summary>
    /// Opens the payroll screens of the open company file once payroll is set up in it.
    /// </summary>
    public static class PayrollLaunchUtility
    {
        private const string PayrollNotSetUpMessage = "Payroll isn't set up in this company file yet. Use the Payroll Setup Assistant in the Setup menu first.";

        private static IUIViewPresenter _presenter;
        private static IUIContext _context;

        public static void InitializePayrollLaunchUtility(IUIViewPresenter presenter, IUIContext context)
        {
            _presenter = presenter;
            _context = context;
        }

        /// <summary>
        /// What the company file's preferences say; when payroll is not set up the user is told
        /// so, if asked.
        /// </summary>
        public static bool IsPayrollSetupComplete(bool showMessage = true)
        {
            var complete = _context?.CompanyPreferences?.IsPayrollSetupComplete == true;
            if (!complete && showMessage)
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Information, PayrollNotSetUpMessage);
            }

            return complete;
        }

        public static void LaunchProcessPayroll()
        {
            if (IsPayrollSetupComplete())
            {
                _presenter.ShowUIView(UIViewType.ProcessPayroll, EntityInfo.Empty);
            }
        }

        public static void LaunchLoadTaxTable(MessageBoxAlert messageBox)
        {
            if (IsPayrollSetupComplete())
            {
                _presenter.ShowUIView(UIViewType.PayrollLoadTaxTable, EntityInfo.Empty);
            }
        }
    }
}
