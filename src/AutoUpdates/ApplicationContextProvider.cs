/*
 * Supplies the UI context for crash reports by calling the controller's GetNewMdiParentContext.
 * Without a controller it returns null instead of throwing.
 */
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Application;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class ApplicationContextProvider : IApplicationContextProvider
    {
        private readonly CSMDIParentController _controller;

        public ApplicationContextProvider(CSMDIParentController controller)
        {
            _controller = controller;
        }

        public IUIContext GetApplicationContext()
        {
            return _controller?.GetNewMdiParentContext();
        }
    }
}
