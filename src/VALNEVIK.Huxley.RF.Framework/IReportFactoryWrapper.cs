using VALNEVIK.Huxley.RF.API;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework
{
    /// <summary>
    /// The report and form-template engine, as the main window uses it.
    /// </summary>
    public interface IReportFactoryWrapper
    {
        void Initalise(IUIViewPresenter presenter);

        /// <summary>Closes the report windows that are open.</summary>
        void CloseWindows();

        int GetCurrentlyOpenedWindowsCount();

        /// <returns>The reports factory, or null when no report engine is available.</returns>
        IReportsFactory GetReportsFactory();

        /// <returns>The forms factory, or null when no report engine is available.</returns>
        IFormsFactory GetFormsFactory();
    }
}
