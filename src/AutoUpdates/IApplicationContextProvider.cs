/*
 * Contract with one method returning an IUIContext for the application.
 */
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public interface IApplicationContextProvider
    {
        IUIContext GetApplicationContext();
    }
}
