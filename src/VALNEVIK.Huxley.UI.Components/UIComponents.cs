using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.UI.Components
{
    /// <summary>
    /// Sets up the views of the client before any is opened.
    /// </summary>
    public static class UIComponents
    {
        /// <summary>
        /// Registers the views that have a form of their own; every other view type opens the
        /// generic view form.
        /// </summary>
        public static void Initialise()
        {
            BaseViewFormLoader.Register(UIViewType.Welcome, entityInfo => new WelcomeForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.LockScreen, entityInfo => new LockScreenForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.LibraryBrowser, entityInfo => new LibraryBrowserForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.UserLoginForm, entityInfo => new UserLoginForm(entityInfo));
        }
    }
}
