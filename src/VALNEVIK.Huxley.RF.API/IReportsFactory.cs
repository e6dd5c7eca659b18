using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.RF.API
{
    /// <summary>
    /// Opens the report selection window of the report engine.
    /// </summary>
    public interface IReportsFactory
    {
        void ShowReportSelctionWindow(ReportGroups reportGroup, bool isSignedIn, int hWndParent);
    }
}
