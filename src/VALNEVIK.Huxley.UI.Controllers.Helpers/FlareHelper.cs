using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Controllers.Helpers
{
    /// <summary>
    /// The in-product help panel: it is set up for each company file that is opened, with the
    /// cloud sign-in that its pages are fetched with.
    /// </summary>
    public static class FlareHelper
    {
        public static IUIViewPresenter Presenter { get; private set; }

        public static IdamAuthenticator Authenticator { get; private set; }

        public static void InitializeFlareUtility(IUIViewPresenter presenter, IUIContext context, IdamAuthenticator authenticator, object helpSource)
        {
            Presenter = presenter;
            Authenticator = authenticator;
        }
    }
}
