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
            BaseViewFormLoader.Register(UIViewType.NewCompanyFileWizard, entityInfo => new NewCompanyFileWizardForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.NewCompanyFileWizard_MigrateLegacyFile, entityInfo => new MigrateLegacyFileForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.BackUp, entityInfo => new BackupForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.OnlineRestore, entityInfo => new RestoreForm(UIViewType.OnlineRestore, entityInfo));
            BaseViewFormLoader.Register(UIViewType.RestoreWizard, entityInfo => new RestoreForm(UIViewType.RestoreWizard, entityInfo));
            BaseViewFormLoader.Register(UIViewType.OpenNetworkCompanyFile, entityInfo => new OpenNetworkCompanyFileForm(entityInfo));
            BaseViewFormLoader.Register(UIViewType.ChangeSerialNumber, entityInfo => new ChangeSerialNumberForm(entityInfo));
        }
    }
}
