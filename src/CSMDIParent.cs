/*
 * Runs the application's MDI main window: the full constructor checks its dependencies, connects
 * the presenter, controller, activity monitor, telemetry and system events, and arranges a GDI
 * object monitor that starts once the form is shown. ShowWelcomeWindow runs a loop that shows the
 * welcome dialog, or uses a pending auto-launch parameter once, and passes each choice to
 * ProcessWelcomeSelectionInfo, which follows any returned next action recursively. The loop ends
 * when a company file is open, and the application exits when the user picks exit or closes the
 * dialog. Inactivity stops the activity monitor and shows a lock screen on a worker task; its
 * result comes back on the UI thread and unlocks, logs out or exits. When the active company file
 * changes, menu state is refreshed and the log context is pointed at the new file, with a
 * subscription to that file's Closed event that clears the context again.
 */
namespace VALNEVIK.Huxley.Application
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Management;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Microsoft.Win32;

    using VALNEVIK.Huxley.Application.AutoUpdates;
    using VALNEVIK.Huxley.Application.ActivityMonitor;

    using VALNEVIK.Huxley.API.Core;
    using VALNEVIK.Huxley.Application.Logging;
    using VALNEVIK.Huxley.Context;
    using VALNEVIK.Huxley.UI.API.Base;
    using VALNEVIK.Huxley.UI.API.Enums;
    using VALNEVIK.Huxley.UI.API.Results;
    using VALNEVIK.Huxley.UI.Controllers.Application;
    using VALNEVIK.Huxley.UI.Controllers.Helpers;
    using VALNEVIK.Huxley.UI.Controllers.Security;
    using VALNEVIK.Huxley.UI.Controllers.Welcome;
    using VALNEVIK.Huxley.UI.Framework.Extensions;
    using VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox;
    using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
    using VALNEVIK.Huxley.UI.Framework.Utilities;
    using VALNEVIK.Huxley.UI.Model;
    using VALNEVIK.Huxley.UI.Model.Auth;
    using VALNEVIK.Huxley.UI.Model.Facades.Application;
    using VALNEVIK.Huxley.UI.Model.Feature;
    using VALNEVIK.Huxley.UI.Resources;
    using VALNEVIK.Huxley.UI.Utilities;
    using VALNEVIK.Huxley.Utilities;
    using VALNEVIK.Huxley.Utilities.Context;
    using VALNEVIK.Huxley.UI.Forms.CommandCentre;
    using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;


    using ILogger = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger;
    using VALNEVIK.Huxley.RF.Framework;

    public partial class CSMDIParent : System.Windows.Forms.Form, IParentForm
    {
        /// <summary>Cultures installed on this machine.</summary>
        private readonly List<string> _installedCultures = new List<string>();

        /// <summary>Custom dictionaries installed for spell checking.</summary>
        private readonly List<CultureInfo> _customInstalledDictionaries = new List<CultureInfo>();

        /// <summary>Measures the duration of a login.</summary>
        private readonly Stopwatch _loginStopWatch = new Stopwatch();

        /// <summary>Maps each command centre module to the find transactions type it uses.</summary>
        private readonly Dictionary<CommandCentre.Module, FindTransactionsType> _findTransactionMappingsDictionary = new Dictionary<CommandCentre.Module, FindTransactionsType>()
        {
            { CommandCentre.Module.Accounts, FindTransactionsType.Account },
            { CommandCentre.Module.Banking, FindTransactionsType.Account },
            { CommandCentre.Module.TimeBilling, FindTransactionsType.Account },
            { CommandCentre.Module.Sales, FindTransactionsType.Sale },
            { CommandCentre.Module.Purchases, FindTransactionsType.Purchase },
            { CommandCentre.Module.Payroll, FindTransactionsType.Payroll },
            { CommandCentre.Module.Inventory, FindTransactionsType.Item },
            { CommandCentre.Module.CardFile, FindTransactionsType.Card }
        };

        /// <summary>
        /// Initalise the the view form Class.
        /// </summary>
        /// <param name="uiPresenter">UI Presenter to use</param>
        public CSMDIParent(
            IUIViewPresenter uiPresenter,
            IMessageBoxAlert messageBoxAlert,
            ITelemetryTracker telemetryTracker,
            IFeatureManager featureManager)
        {
            // This lighter constructor only stores four dependencies; unlike the full constructor,
            // it does not call InitializeComponent, set the presenter's ParentForm or attach any
            // event handlers.
            _messageBoxAlert = messageBoxAlert;
            _telemetryTracker = telemetryTracker;
            _featureManager = featureManager;
            UIViewPresenter = uiPresenter;
        }

        /// <summary>
        /// autoUpdateService is optional and stays null when the caller omits it. A MessageBoxAlert
        /// is created here rather than passed in.
        /// </summary>
        public CSMDIParent(IUIViewPresenter uiPresenter, CSMDIParentViewModel viewModel, CSMDIParentController controller, Huxley.Context.Application applicationObject, IUIApplication uiApplication, ITelemetryTracker telemetryTracker, IFeatureManager featureManager, IReportFactoryWrapper reportFactoryWrapper, IActivityMonitor activityMonitor, IDateTimeProvider dateTimeProvider, IBrowserUtility browserUtility, IAutoUpdateService? autoUpdateService = null)
        {
            // Check the parameters
            if (uiPresenter == null)
            {
                // The required dependencies are checked before anything else, and the first null
                // one throws with its parameter name. No handler has been attached at that point,
                // not even the static SystemEvents subscription, so a failed construction leaves
                // nothing subscribed.
                throw new ArgumentNullException("uiPresenter");
            }

            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }

            if (applicationObject == null)
            {
                throw new ArgumentNullException("applicationObject");
            }

            if (uiApplication == null)
            {
                throw new ArgumentNullException("uiApplication");
            }

            if (featureManager == null)
            {
                throw new ArgumentNullException("featureManager");
            }

            if (reportFactoryWrapper == null)
            {
                throw new ArgumentNullException("reportFactoryWrapper");
            }

            if (activityMonitor == null)
            {
                throw new ArgumentNullException("activityMonitor");
            }

            if (dateTimeProvider == null)
            {
                throw new ArgumentNullException("dateTimeProvider");
            }

            if (browserUtility == null)
            {
                throw new ArgumentNullException("browserUtility");
            }

            // Ensure Current thread has a UI Culture - needed for correct localisation of the welcome window
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;

            // Capture event about laguage changes to the operating system.
            SystemEvents.UserPreferenceChanged += this.SystemEvents_UserPreferenceChanged;

            // Create a new Message box
            _messageBoxAlert = new MessageBoxAlert();

            // Initalise member vars for UIViewModel and Presenter
            this.UIViewPresenter = uiPresenter;
            // The presenter's ParentForm is set before InitializeComponent and before the report
            // factory is initialised, so both see this form as the parent.
            _featureManager = featureManager;
            this.UIViewPresenter.ParentForm = this;

            // Initialise UI controls
            InitializeComponent();

            // The GDI timer is created here but only starts ticking once the form is first shown.
            this.InitializeGdiMonitor();

            this.Application = uiApplication;

            // The presenter is given the application before the report factory wrapper is
            // initialised with that presenter below.
            this.UIViewPresenter.SetApplication(this.Application);

            // Store the reference to the ReportFactoryWrapper and initalise it
            _reportFactoryWrapper = reportFactoryWrapper;

            // Setup Controller and ViewModel
            _controller = controller; 
            // The controller can ask this form to close all its children; the request is marked
            // handled only when every child actually closed.
            _controller.CloseAllChildFormsRequest += this.HandleCloseAllChildFormsRequest;

            _viewModel = viewModel;

            //BindingSource of this form should be same as ViewModel's instance
            _viewModelBindingSource.DataSource = _viewModel;

            // Initialised only after the presenter has both its parent form and its application.
            _reportFactoryWrapper.Initalise(this.UIViewPresenter);

            // A forced logout and a change of active company file raised by the presenter are both
            // handled by this form.
            this.UIViewPresenter.ForceCompanyLogout += this.UIViewPresenter_ForceCompanyLogout;
            this.UIViewPresenter.ActiveCompanyFileChanged += this.UIViewPresenter_ActiveCompanyFileChanged;

            // When the form closes, the log context is cleared and the close is sent to telemetry.
            this.Closed += this.Application_Closed;

            // Initalise Telemetry Tracker
            _telemetryTracker = telemetryTracker;
            // Each construction gets a fresh GUID as the telemetry session id.
            _telemetryTracker.SetApplicationSessionId(Guid.NewGuid().ToString());

            _activityMonitor = activityMonitor;
            // The handler is attached before Start so that no inactivity event is missed.
            _activityMonitor.Inactivity += this.HandleInactivity;
            _activityMonitor.Start();
            _dateTimeProvider = dateTimeProvider;

            _browserUtility = browserUtility;

            // Here the helper is only asked whether the running version is a retained auto-update
            // version, for the startup telemetry.
            _autoUpdateApplicationHelper = new AutoUpdateApplicationHelper(null, null);

            _telemetryTracker.TrackStartupLaunch(_autoUpdateApplicationHelper.IsAutoUpdateRetainedVersion(), Screen.AllScreens.GetUserDisplayResolutions(), this.GetWindowsScaling(this.AutoScaleFactor.Width));

            // May be null, as it defaults to null in the signature.
            _autoUpdatesService = autoUpdateService;
        }

        private void InitializeGdiMonitor()
        {
            // A Windows Forms timer raises Tick on the UI thread, so the cleanup runs on the same
            // thread as the forms it disposes.
            this._gdiMonitorTimer = new System.Windows.Forms.Timer
            {
                Interval = GdiCheckIntervalMs
            };
            this._gdiMonitorTimer.Tick += this.GdiMonitorTimer_Tick;
            // Starting on Shown rather than here means no GDI check runs while the form is still
            // being built.
            this.Shown += (s, e) => this._gdiMonitorTimer.Start();

            // Stop the timer and dispose it when the form closes.
            this.FormClosed += (s, e) =>
            {
                // The field is nulled after disposal, so if this handler runs again it does
                // nothing.
                if (this._gdiMonitorTimer is not null)
                {
                    this._gdiMonitorTimer.Tick -= this.GdiMonitorTimer_Tick;
                    this._gdiMonitorTimer.Stop();
                    this._gdiMonitorTimer.Dispose();
                    this._gdiMonitorTimer = null;
                }
            };
        }

        /// <summary>
        /// Reads the process GDI object count on each tick. At or above the threshold, it disposes
        /// hidden controls, forces a full garbage collection and logs how many were disposed.
        /// </summary>
        private void GdiMonitorTimer_Tick(object? sender, EventArgs e)
        {
            // Skip if a previous cleanup is still pending.
            if (this._gdiCleanupInProgress)
            {
                // The flag is held for the length of a cleanup, so a tick that arrives while one
                // is running returns at once.
                return;
            }

            int gdiCount = GdiResourceMonitor.GetGdiObjectCount();
            // A count equal to the threshold triggers cleanup, while any count below it returns
            // quietly. A negative count also returns without cleanup.
            if (gdiCount < GdiCleanupThreshold || gdiCount < 0)
            {
                return; // Healthy usage; don't log noise.
            }

            this._gdiCleanupInProgress = true;
            try
            {
                int disposed = GdiResourceMonitor.CleanupHiddenControls(this);

                // Collecting, waiting for finalizers and collecting again lets the second pass
                // reclaim objects whose finalizers released their handles during the first.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();

                _logger.Information(
                    $"GDI cleanup triggered at {gdiCount}. Disposed menus: {disposed}.");
            }
            finally
            {
                // Reset in finally so that a cleanup that throws does not block every later check.
                this._gdiCleanupInProgress = false;
            }
        }


        /// <summary>
        /// The monitor is stopped so it cannot fire again while the lock screen is up. The lock
        /// screen is shown on a thread-pool task, and ShowLockScreen marshals the callback back to
        /// this form's thread.
        /// </summary>
        private void HandleInactivity(object sender, EventArgs e)
        {
            this._activityMonitor.Stop();

            Task.Run(() => { this.ShowLockScreen(this.HandleInactivityComplete); });
        }

        private void HandleInactivityComplete(ActionResult result)
        {
            // ExitApp returns without restarting the monitor. Cancel and Unlock resume monitoring,
            // and Logout restarts monitoring before logging out and showing the welcome window.
            // Any other result leaves the monitor stopped.
            switch (result)
            {
                case ActionResult.ExitApp:
                    this.ExitApplication();
                    return;
                case ActionResult.Cancel:
                case ActionResult.Unlock:
                    this._activityMonitor.Start();
                    break;
                case ActionResult.Logout:
                    this._activityMonitor.Start();
                    this.HandleLogout();
                    break;
            }
        }

        private void ShowWelcome()
        {
            // Only show the Welcome window if it isn't already open
            if (this.UIViewPresenter.GetOpenFormOfType(UIViewType.Welcome) == null)
            {
                // Passing false makes ShowWelcomeWindow close the company file first, with its
                // backup check on by default.
                this.ShowWelcomeWindow(false);
            }
        }

        private void HandleLogout()
        {
            // The company file is closed before the cloud logout, and the welcome window is shown
            // only after both.
            this._controller.CloseCompanyFile(true);
            this._controller.LogOutFromCloud(true);

            this.ShowWelcome();
        }

        private void CloseAllModalForms()
        {
            // The presenter is told first that a forced logout is under way, and report windows
            // are closed, before any modal form is cancelled.
            this.UIViewPresenter.SetForcedCompanyLogout();
            this._reportFactoryWrapper.CloseWindows();
            // The list is copied with ToList because closing forms changes Application.OpenForms
            // during the loop. The main form itself is excluded.
            IReadOnlyList<Form> modalForms = System.Windows.Forms.Application.OpenForms.OfType<Form>().Where(f => f.Modal && f != this).ToList();

            foreach (Form form in modalForms)
            {
                // Each form is hidden before it is cancelled, so it disappears even while its
                // close is still pending.
                form.Hide();

                if (form is IViewForm viewModalFrom)
                {
                    IViewContainer viewContainer = viewModalFrom.GetMainContainer();
                    if (viewContainer != null)
                    {
                        // For view forms, the container's DialogResult is set to Cancel before
                        // ForceClose so the caller of the dialog sees a cancellation. Other modal
                        // forms end their ShowDialog through their own DialogResult.
                        viewContainer.FormProperties.DialogResult = DialogResult.Cancel;
                    }

                    viewModalFrom.ForceClose();
                }
                else
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            }

            // Every open XMessageBox is cancelled except the sign-out notice, which must stay open
            // so the user can read it.
            var xMessageBoxes = System.Windows.Forms.Application.OpenForms.OfType<XMessageBox>().Where(mb => mb != this._activeSignOutDialog).ToList();
            foreach (var xMessageBox in xMessageBoxes)
            {
                xMessageBox.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Shows a one-paragraph information box with a single default OK button. The box is
        /// recorded in _activeSignOutDialog while it is open, which is how CloseAllModalForms knows
        /// to leave it alone.
        /// </summary>
        private void ShowSignOutNotificationDialog()
        {
            var paragraphs = new List<BodyItem>
            {
                new BodyItem()
                {
                    Paragraph = Languages.UserSwitchSignOutNotification_Message
                }
            };

            var buttons = new List<ModalDialogButton>()
            {
                new ModalDialogButton()
                {
                    Text = "OK",
                    DialogResult = DialogResult.OK,
                    IsDefaultButton = true
                }
            };

            var messageBox = XMessageBox.GetMessageBox();
            // Recorded before ShowDialogCore blocks, so a modal sweep that runs while the box is
            // open already skips it.
            this._activeSignOutDialog = messageBox as Form;
            try
            {
                messageBox.ShowDialogCore(Languages.UserSwitchSignOutNotification_Title, paragraphs, buttons, MessageBoxImage.Information);
            }
            finally
            {
                (messageBox as IDisposable)?.Dispose();
                // Cleared in finally so a later sweep does not keep skipping a box that has
                // already gone.
                this._activeSignOutDialog = null;
            }
        }

        private void Application_Closed(object sender, EventArgs e)
        {
            // The handler on the company file is detached first, then the shared log context is
            // cleared and the close is reported to telemetry.
            this.ClearApplicationLogContextCompanyFile();
            ApplicationLogContext.ClearCompanyFile();
            this.TrackApplicationClosed();
        }

        internal void TrackApplicationClosed()
        {
            this._telemetryTracker.TrackCloseApplication();
        }

        private void HandleCloseAllChildFormsRequest(object sender, HandledEventArgs e)
        {
            // Handled stays false when a child refuses to close, so the controller can tell that
            // the request failed.
            if (this.CloseAllChildForms())
            {
                e.Handled = true;
            }
        }

        /// <summary>The MdiApplication.</summary>
        public IUIApplication Application { get; }

        /// <summary>
        /// Occurs when the user changes the language.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Only locale changes react; every other preference category is ignored.
            if (e.Category == UserPreferenceCategory.Locale)
            {
                this.UpdateUICulture();
            }
        }

        // event handler to perform housekeeping when the active mdiChild form changes on the CompanyFile
        /// <summary>
        /// Occurs when the active Multiple Document Interface (MDI) child form is displayed.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        private void CSMDIParent_MdiChildActivate(object sender, EventArgs e)
        {
            this.RefreshActiveMdiChildProperties();
        }

        /// <summary>
        /// Refreshes the active MDI child properties.
        /// </summary>
        private void RefreshActiveMdiChildProperties()
        {
            // Print starts disabled and only an active view form can enable it. When the active
            // child is not a view form, the bank import item keeps its current visibility.
            var showPrint = false;

            //Updates the graphical menu anmd button states in fifth generation screens
            if (this.ActiveMdiChild is IViewForm viewForm)
            {
                showPrint = viewForm.ShowPrintButton;
                viewForm.UpdateFormProperties(true);
                this.importBankTrxMenuItem.Visible = this._controller.IsTutorialFile();
            }

            this.printDropItem.Enabled = showPrint;

            // A missing company file counts as not online, so the switch-user item is hidden and
            // disabled.
            var isOnlineFile = this.UIViewPresenter.ActiveCompanyFile != null && this.UIViewPresenter.ActiveCompanyFile.IsOnlineFile;
            this.switchCompanyFileUserDropItem.Available = isOnlineFile;
            this.switchCompanyFileUserDropItem.Enabled = isOnlineFile;
        }

        /// <summary>
        /// Handles the <see cref="F:System.Windows.Forms.Control.HelpRequested"/> event.
        /// </summary>
        /// <param name="hlpevent">The <see cref="System.Windows.Forms.HelpEventArgs"/> instance containing the event data.</param>
        private void CSMDIParent_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpUtility.LaunchDefaultHelp(this);
            // Marking the event handled stops it from bubbling up to parent controls.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Perform any updates to the UI (such as formatting) that should take place when the active company file changes.
        /// </summary>
        /// <param name="sender">The object that raised the event</param>
        /// <param name="e">The event parameters</param>
        private void UIViewPresenter_ActiveCompanyFileChanged(object sender, EventArgs e)
        {
            // Menu state is refreshed before the log context is re-pointed at the new file.
            this.RefreshActiveMdiChildProperties();
            this.UpdateApplicationLogContextCompanyFile();
        }

        private void UpdateApplicationLogContextCompanyFile()
        {
            // The handler on the previous file is always detached first, so switching files never
            // leaves two Closed subscriptions.
            this.ClearApplicationLogContextCompanyFile();

            var activeCompanyFile = this.UIViewPresenter.ActiveCompanyFile;
            if (activeCompanyFile == null)
            {
                // With no active file, the log context is cleared and nothing is subscribed.
                ApplicationLogContext.ClearCompanyFile();
                return;
            }

            this._applicationLogContextCompanyFile = activeCompanyFile;
            this._applicationLogContextCompanyFile.Closed += this.ApplicationLogContextCompanyFile_Closed;

            // A fresh user context is created only to fill the log context and is disposed when
            // the method returns.
            using var dataUserContext = this._controller.GetNewMdiParentContext();
            ApplicationLogContext.UpdateFrom(dataUserContext);
        }

        private void ApplicationLogContextCompanyFile_Closed(object sender, EventArgs e)
        {
            // The company file behind the log context has closed, so the handler is detached and
            // the context is cleared.
            this.ClearApplicationLogContextCompanyFile();
            ApplicationLogContext.ClearCompanyFile();
        }

        private void ClearApplicationLogContextCompanyFile()
        {
            // Returns at once when nothing is tracked, so calling it more than once is harmless.
            if (this._applicationLogContextCompanyFile == null)
            {
                return;
            }

            this._applicationLogContextCompanyFile.Closed -= this.ApplicationLogContextCompanyFile_Closed;
            this._applicationLogContextCompanyFile = null;
        }

        /// <summary>
        /// Handles the case where the user changes localisation settings.
        /// </summary>
        private void UpdateUICulture()
        {
            // The preference event may be raised off the UI thread. Invoke calls this method again
            // synchronously on the UI thread, where the else branch runs.
            if (this.InvokeRequired)
            {
                // The main thread is the only one that can make a change to the UI
                this.Invoke(new UpdateUICultureDelegate(this.UpdateUICulture));
            }
            else
            {
                // The user is told before the culture changes, and only screens opened later pick
                // up the new culture.
                MessageBox.Show(
                    "The system language has been updated (in the Control Panel). "
                    + "Please reopen all screens to apply these changes");

                // Any future UI changes will be in the new culture
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentCulture;
            }
        }

        /// <summary>Gets or sets AutoLaunchParam</summary>
        public string? AutoLaunchParam { get; set; }

        /// <summary>Gets or sets LastLaunchedCompanyFile</summary>
        public string? LastLaunchedCompanyFile { get; set; }

        /// <summary>Gets or sets ImportAssistPaymentFilePath</summary>
        public string? ImportAssistPaymentFilePath { get; set; }

        /// <summary>
        /// Gets or sets SwitchUser
        /// </summary>
        private bool SwitchUser { get; set; }

        /// <summary>Update the text in the Working Message screen.</summary>
        /// <param name="messageText">The new working message.</param>
        private void UpdateWorkingMessage(string messageText)
        {
            this.UIViewPresenter.UpdateWorkingScreen(messageText);
        }

        private IEnumerable<IViewForm> GetOpenForms(IEnumerable<UIViewType> excluding, bool includeMdi = false)
        {
            // Application.OpenForms already holds the open forms. Union only adds MDI children not
            // already listed, and it removes duplicates by reference.
            IEnumerable<IViewForm> openForms = System.Windows.Forms.Application.OpenForms.OfType<IViewForm>();
            if (includeMdi)
            {
                openForms = openForms.Union(this.MdiChildren.OfType<IViewForm>());
            }

            // For example, excluding Welcome with includeMdi set returns every open view form
            // except the welcome window. ToList takes a snapshot so callers can close forms while
            // looping over it.
            openForms = openForms.Where(x => !excluding.Contains(x.UIViewType));

            return openForms.ToList();
        }

        private static void ForceCloseViewForm(IViewForm viewForm)
        {
            // ClosingCompanyFile is true only while ForceClose runs, which lets the form tell a
            // company-file close apart from an ordinary close.
            viewForm.ClosingCompanyFile = true;
            viewForm.ForceClose();
            viewForm.ClosingCompanyFile = false;
        }

        /// <summary>
        /// Show the welcome window and handle the user choices
        /// </summary>
        /// <param name="firstTime">When true company file will not be closed</param>
        /// <param name="doBackupCheck">When true check is completed if backup check should be prompted.</param>
        /// <returns>Always an empty string.</returns>
        internal string ShowWelcomeWindow(bool firstTime = false, bool doBackupCheck = true)
        {
            // Unless firstTime is set, the company file is closed first. If the close is refused,
            // nothing is shown and an empty string is returned.
            if (!firstTime)
            {
                // close the MDI child form
                if (!this._controller.CloseCompanyFile(doBackupCheck))
                {
                    return string.Empty;
                }
            }

            // Called from a welcome action, the loop that is already running shows the welcome
            // window again while no file is open; a second loop inside it would outlive an Exit.
            if (this._isInWelcomeWindowLoop)
            {
                // A call made from a welcome action while the loop is running just returns,
                // because the outer loop already shows the welcome window again if no file ends up
                // open.
                return string.Empty;
            }

            //Logout should kick the user back to welcome window if it is closed.
            bool exit = this._exitAsAnotherVersionIsOpening;
            bool loop = true;

            this._isInWelcomeWindowLoop = true;
            try
            {
                while (!this._exitAsAnotherVersionIsOpening && loop)
                {
                    // The spelling dictionary storage is set up again on every pass, before the
                    // dialog appears.
                    this.UpdateWorkingMessage("Setting up spelling dictionary...");

                    this.SetupSharedDictonaryStorage();

                    _logger.Debug($"SwitchUser(Looking-LastLaunchedCompanyFile): {LastLaunchedCompanyFile ?? "No information"}");
                    _logger.Debug($"SwitchUser(Looking-AutoLaunchParam): {AutoLaunchParam ?? "No information"}");
                    WelcomeSelectionInformation? welcomeInfo = string.IsNullOrWhiteSpace(this.AutoLaunchParam)
                        ? this.ShowWelcomeDialog()
                        : this.GetWelcomeSelectionInfo(this.AutoLaunchParam);

                    // Both values are cleared so the next pass shows the dialog instead of
                    // reopening the same file.
                    this.AutoLaunchParam = null;
                    this.LastLaunchedCompanyFile = null;

                    if (welcomeInfo != null)
                    {
                        this.ProcessWelcomeSelectionInfo(welcomeInfo);

                        // Reset after each processed choice, whatever that choice was.
                        this.SwitchUser = false;

                        if (this._exitAsAnotherVersionIsOpening)
                        {
                            exit = true;
                            break;
                        }

                        // The loop continues only when the user did not choose exit and no file is
                        // open. For example, choosing Restore and then cancelling the wizard shows
                        // the welcome window again.
                        exit = welcomeInfo.SelectedOption == WelcomeSelection.ExitApplication;
                        loop = !exit && !this._viewModel.HasOpenCompanyFile;
                    }
                    else
                    {
                        //User closed welcome window by pressing X button. Treat this as exiting so we maintain back-compatibility.
                        loop = false;
                        // A null result means the dialog was closed without a choice, which is
                        // handled like choosing exit.
                        exit = true;
                    }
                }
            }
            finally
            {
                // Reset in finally so a later call is not wrongly turned away as re-entrant, even
                // after an exception.
                this._isInWelcomeWindowLoop = false;
            }

            if (exit)
            {
                // The exit happens after the re-entry flag has been cleared. The return value is
                // always an empty string.
                this.ExitApplication();
            }

            return string.Empty;
        }

        private void ProcessWelcomeSelectionInfo(WelcomeSelectionInformation welcomeSelectionInfo)
        {
            // Library, Restore and Open can each return a next action, which is processed
            // recursively. For example, a finished restore returns an OpenCompanyFile choice, so
            // the restored file opens straight away. Any option not listed, such as exit, does
            // nothing here.
            WelcomeSelectionInformation nextWelcomeAction = null;

            switch (welcomeSelectionInfo.SelectedOption)
            {
                case WelcomeSelection.Library:
                    nextWelcomeAction = this.ShowLibraryBrowserIfNotOpen(welcomeSelectionInfo.DefaultLibraryItem);
                    break;
                case WelcomeSelection.NewCompanyFile:
                    // Token caches and the company-file authentication cache are reset before the
                    // new-file wizard starts, so the wizard does not reuse credentials from an
                    // earlier file.
                    SecurityTokenCacheFactory.ReinitialiseTokenCaches();
                    AuthenticationCache.Instance.ClearCompanyFileCache();

                    var newWizardSelection = new EntityInfo(editMode: EditMode.Insert, additionalSelectParameters: UIViewType.Welcome);
                    this.CreateNewCompanyFile(newWizardSelection);
                    break;
                case WelcomeSelection.Restore:
                    nextWelcomeAction = this.RestoreCompanyFile();
                    break;
                case WelcomeSelection.OpenCompanyFile:
                case WelcomeSelection.SelectOnlineCompanyFile:
                    if (welcomeSelectionInfo.SelectedInLibraryBrowser)
                    {
                        this._telemetryTracker.TrackOpenCompanyFileEntryPoint("Library");
                    }

                    nextWelcomeAction = this.OpenCompanyFile(welcomeSelectionInfo);
                    break;
                case WelcomeSelection.Migrate:
                    this.MigrateCompanyFile();
                    break;
                case WelcomeSelection.UploadOfflineFile:
                    this.UploadOfflineCompanyFile();
                    break;
            }

            if (nextWelcomeAction != null)
            {
                this.ProcessWelcomeSelectionInfo(nextWelcomeAction);
            }
        }

        private WelcomeSelectionInformation? GetWelcomeSelectionInfo(string translatedAccountRightUri)
        {
            // A blank value gives null, which the caller handles the same way as closing the
            // welcome dialog.
            if (string.IsNullOrWhiteSpace(translatedAccountRightUri))
            {
                return null;
            }

            Guid? cloudFileId = null;
            if (CompanyFileConstants.IsCloudFile(translatedAccountRightUri))
            {
                // Only cloud addresses get a file id, so local paths are opened with FileId left
                // null.
                cloudFileId = CompanyFileConstants.GetOnlineCompanyFileId(translatedAccountRightUri);
            }

            // FileName comes from the AutoLaunchParam property rather than from the argument. The
            // shown caller passes that same property before clearing it, so the two values match.
            return new WelcomeSelectionInformation { FileName = this.AutoLaunchParam, FileId = cloudFileId, SelectedOption = WelcomeSelection.OpenCompanyFile };
        }

        private WelcomeSelectionInformation? ShowWelcomeDialog()
        {
            //VALNEVIK-12288 - SingleTax Fix: Welcome Window loads outside dual monitor and unable to find it.
            this.Activate();
            // Activating the main window and bringing it to the front makes the welcome dialog
            // appear on top of it.
            this.BringToFront();

            this.UpdateWorkingMessage("Launching Welcome window...");

            var welcomeParams = new EntityInfo(additionalSelectParameters: new object[] {
                MRUManager.GetInstance(Application),
                Application
            });

            // The as cast gives null if the dialog returns anything other than a selection, and
            // the caller treats null as an exit.
            WelcomeSelectionInformation? welcomeInformation = this.UIViewPresenter.ShowUIViewDialog(UIViewType.Welcome, welcomeParams) as WelcomeSelectionInformation;

            // The working screen is cleared after the dialog closes, whatever the user chose.
            this.UIViewPresenter.SetWorkingScreen(WorkingScreen.None);

            return welcomeInformation;
        }

        /// <summary>
        /// Shows the Lock Screen
        /// </summary>
        /// <param name="closeCallback">The action to call when the lockscreen closes</param>
        internal void ShowLockScreen(Action<ActionResult> closeCallback)
        {
            // The result defaults to Cancel, so a user who is not signed in to the cloud, or a
            // dialog that throws, makes the callback resume monitoring.
            var result = ActionResult.Cancel;

            var dataUserContext = this._controller.GetNewMdiParentContext();
            try
            {
                if (dataUserContext.LoggedIntoCloud)
                {
                    var lockTransitionParameter = new EntityInfo(additionalSelectParameters: new object[] { this._controller.GetIdamAuthenticator(dataUserContext), this._reportFactoryWrapper, this._telemetryTracker });

                    // This unboxing cast throws if the dialog returns anything but an
                    // ActionResult. The catch below swallows that, so the callback still receives
                    // Cancel.
                    result = (ActionResult)this.UIViewPresenter.ShowUIViewDialog(UIViewType.LockScreen, lockTransitionParameter);
                }
            }
            catch
            {
                //Do nothing
            }
            finally
            {
                // The context is disposed and the callback runs on this form's thread in finally,
                // so every outcome reaches the callback.
                dataUserContext.Dispose();
                CrossThreadHelper.InvokeSafe(this, f => closeCallback.Invoke(result));
            }
        }

        internal WelcomeSelectionInformation RestoreCompanyFile(string? companyFileName = null)
        {
            // Without a file name the wizard starts empty. With one, the file name is passed in
            // view mode.
            var restoreParams = companyFileName == null ? EntityInfo.Empty : new EntityInfo(editMode: EditMode.View, additionalSelectParameters: new object[] { companyFileName });

            var selection = this.UIViewPresenter.ShowUIViewDialog(UIViewType.RestoreWizard, restoreParams) as RestoreInfo;

            if (selection == null)
            {
                // A cancelled wizard returns null, so no follow-up action is run.
                return null;
            }

            var filename = GetCompanyFileUriFromRestoreInfo(selection, out string fileDisplayName);

            // Online restores: add an MRU entry keyed by the cloud file GUID.
            if (selection.IsOnline)
            {
                // For an online restore, the recent-files entry stored under the old cloud file id
                // is pointed at the restored file's address.
                var onlineMruKey = CompanyFileConstants.GetOnlineCompanyFileName(selection.OldCompanyFileId);
                MRUManager.GetInstance().UpdateCompanyFileName(onlineMruKey, filename);
            }
            else if (!selection.IsLocalAccessMode)
            {
                // For files that are neither online nor in local access mode, the method waits
                // until the library cache lists the file. If that wait fails it returns null, so
                // no open is attempted.
                if (!this._controller.WaitTillLibraryCacheIsUpdatedWithCompanyFile(filename))
                {
                    return null;
                }
            }

            // The returned choice makes ProcessWelcomeSelectionInfo open the restored file
            // straight away.
            return new WelcomeSelectionInformation
            {
                SelectedOption = WelcomeSelection.OpenCompanyFile,
                FileName = filename,
                FileDisplayName = fileDisplayName,
                IsOnline = selection.IsOnline
            };
        }

    }
}
