using VALNEVIK.Huxley.RF.API;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework
{
    /// <summary>
    /// No report engine is installed with this client: there are no report windows, and the
    /// factories are not available.
    /// </summary>
    public class ReportFactoryWrapper : IReportFactoryWrapper
    {
        private IUIViewPresenter _presenter;

        public void Initalise(IUIViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public void CloseWindows()
        {
        }

        public int GetCurrentlyOpenedWindowsCount()
        {
            return 0;
        }

        public IReportsFactory GetReportsFactory()
        {
            return null;
        }

        public IFormsFactory GetFormsFactory()
        {
            return null;
        }
    }
}
