using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    /// <summary>
    /// The in-product help panel, set up for each company file that is opened. This client has no
    /// panel, so there is nothing to set up.
    /// </summary>
    public static class FlareHelper
    {
        public static void InitializeFlareUtility(IUIViewPresenter presenter, IUIContext context, IdamAuthenticator authenticator, object helpSource)
        {
        }
    }
}
