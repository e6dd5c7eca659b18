using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Payroll;

namespace VALNEVIK.Huxley.UI.Controllers.Timesheet
{
    /// <summary>
    /// Opens timesheets, which are kept through payroll.
    /// </summary>
    public static class TimesheetLoadUtility
    {
        /// <summary>Timesheets open as any other view, so nothing is kept here.</summary>
        public static void InitializeTimesheetLoadUtility(IUIViewPresenter presenter, IUIContext context)
        {
        }

        /// <summary>Timesheets need payroll set up; the user is told when it is not.</summary>
        public static bool IsTimesheetSetupComplete()
        {
            return PayrollLaunchUtility.IsPayrollSetupComplete();
        }
    }
}
