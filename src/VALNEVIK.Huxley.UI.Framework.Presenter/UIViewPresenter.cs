using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Enums;
using VALNEVIK.Huxley.UI.Components;
using VALNEVIK.Huxley.UI.Forms.CommandCentre;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Huxley.UI.Framework.Presenter
{
    /// <summary>
    /// Opens the views of the client through the view form loader, keeps the working screen, and
    /// holds the company file that is open.
    /// </summary>
    /// <remarks>
    /// The working screen runs on a thread of its own, so it can show while the main thread is
    /// busy and before that thread has created any window.
    /// </remarks>
    public class UIViewPresenter : IUIViewPresenter
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly BaseViewFormLoader _viewFormLoader;
        private readonly List<ViewForm> _openViews = new List<ViewForm>();
        private readonly object _workingScreenLock = new object();
        private volatile WorkingScreenForm _workingScreenForm;
        private string _workingScreenMessage = "Starting...";
        private IUIApplication _application;
        private IUICompanyFile _activeCompanyFile;

        public UIViewPresenter(BaseViewFormLoader viewFormLoader)
        {
            _viewFormLoader = viewFormLoader ?? throw new ArgumentNullException(nameof(viewFormLoader));
            // A message box waits for the user, so the working screen, which stays above other
            // windows, ends before it shows.
            MessageBoxAlert.Showing += (sender, e) => EndWorkingScreen();
        }

        public event EventHandler ActiveCompanyFileChanged;

        public event EventHandler<ForceCompanyLogoutEventHandlerArgs> ForceCompanyLogout;

        public IUICompanyFile ActiveCompanyFile => _activeCompanyFile;

        public Form ParentForm { get; set; }

        public IUIProductProfile ProductProfile => _activeCompanyFile?.ProductProfile;

        public int SelectedCommandCentreModule { get; set; }

        public void SetApplication(IUIApplication application)
        {
            _application = application;
        }

        /// <summary>
        /// Makes the file the open one, cleaning up the one it replaces, and raises
        /// ActiveCompanyFileChanged.
        /// </summary>
        public void SetActiveCompanyFile(IUICompanyFile companyFile)
        {
            var previous = _activeCompanyFile;
            _activeCompanyFile = companyFile;
            if (previous != null && previous != companyFile)
            {
                previous.Cleanup();
            }

            ActiveCompanyFileChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A forced logout closes the file as any other close does; nothing more is kept.</summary>
        public void SetForcedCompanyLogout()
        {
        }

        /// <summary>None closes the working screen that shows; the screen is otherwise always the same.</summary>
        public void SetWorkingScreen(WorkingScreen workingScreen)
        {
            if (workingScreen == WorkingScreen.None)
            {
                EndWorkingScreen();
            }
        }

        public void StartWorkingScreen()
        {
            lock (_workingScreenLock)
            {
                if (_workingScreenForm != null)
                {
                    return;
                }

                // Mono posts to every thread's WindowsFormsSynchronizationContext through a control
                // that the first thread to use the type makes; made here, it is the calling thread's,
                // and continuations posted to that thread are not lost when the working screen ends.
                GC.KeepAlive(new WindowsFormsSynchronizationContext());
                var title = _application == null ? "AccountRight" : "AccountRight " + _application.Version.ToString(2);
                var message = _workingScreenMessage;
                var shown = new ManualResetEventSlim();
                var thread = new Thread(() =>
                {
                    // The form is made on this thread, so the main thread creates no window here.
                    var form = new WorkingScreenForm(title, message);
                    form.Shown += (sender, e) => shown.Set();
                    _workingScreenForm = form;
                    System.Windows.Forms.Application.Run(form);
                    shown.Set();
                })
                {
                    IsBackground = true,
                    Name = "Working screen"
                };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                shown.Wait(TimeSpan.FromSeconds(5));
            }
        }

        public void UpdateWorkingScreen(string message)
        {
            Logger.Information("Working screen: {0}", message);
            lock (_workingScreenLock)
            {
                _workingScreenMessage = message;
                OnWorkingScreen(form => form.SetMessage(message));
            }
        }

        public void EndWorkingScreen()
        {
            lock (_workingScreenLock)
            {
                OnWorkingScreen(form => form.Close());
                _workingScreenForm = null;
            }
        }

        /// <remarks>
        /// A screen reads the open file through the user's login; when the file no longer holds
        /// it, ForceCompanyLogout is raised instead, to log in to the file again.
        /// </remarks>
        public void ShowUIView(UIViewType viewType, EntityInfo entityInfo)
        {
            if (_activeCompanyFile != null && !_activeCompanyFile.IsLoginCurrent())
            {
                Logger.Information("Company File: the login is no longer current; logging out of the file.");
                ForceCompanyLogout?.Invoke(this, new ForceCompanyLogoutEventHandlerArgs(_activeCompanyFile.Id));
                return;
            }

            var viewForm = CreateView(viewType, entityInfo);
            viewForm.Show();
        }

        /// <remarks>Asked from another thread, the view opens on the main window's thread.</remarks>
        public object ShowUIViewDialog(UIViewType viewType, EntityInfo entityInfo)
        {
            if (ParentForm != null && ParentForm.InvokeRequired)
            {
                return ParentForm.Invoke(new Func<object>(() => ShowUIViewDialog(viewType, entityInfo)));
            }

            EndWorkingScreen();
            using (var viewForm = _viewFormLoader.CreateViewForm(viewType, entityInfo))
            {
                Track(viewForm);
                if (ParentForm != null && ParentForm.Visible)
                {
                    viewForm.ShowDialog(ParentForm);
                }
                else
                {
                    viewForm.ShowDialog();
                }

                return viewForm.Result;
            }
        }

        public void OpenUIViewHidden(UIViewType viewType, EntityInfo entityInfo)
        {
            CreateView(viewType, entityInfo);
        }

        public IViewForm GetOpenFormOfType(UIViewType viewType)
        {
            return _openViews.FirstOrDefault(view => view.UIViewType == viewType);
        }

        public bool HasFormsOpen()
        {
            return _openViews.Any(view => !view.Modal);
        }

        /// <summary>Closes the open views without asking again, once the user has agreed to close them.</summary>
        public void HideConfirmationMessageOnOpenWindows()
        {
            var views = _openViews.Where(view => !view.Modal).ToList();
            Logger.Information("Closing {0} open views without confirmation.", views.Count);
            views.ForEach(view => view.ForceClose());
        }

        /// <summary>A view for the main window; the working screen closes before it shows.</summary>
        private ViewForm CreateView(UIViewType viewType, EntityInfo entityInfo)
        {
            EndWorkingScreen();
            var viewForm = _viewFormLoader.CreateViewForm(viewType, entityInfo);
            if (ParentForm != null && ParentForm.IsMdiContainer)
            {
                viewForm.MdiParent = ParentForm;
            }

            if (viewType == UIViewType.CommandCentre && entityInfo?.Parameters?.FirstOrDefault() is CommandCentre.Module module)
            {
                // The module of the command centre that the user is in is the one chosen.
                SelectedCommandCentreModule = (int)module;
                viewForm.Activated += (sender, e) => SelectedCommandCentreModule = (int)module;
            }

            Track(viewForm);
            return viewForm;
        }

        private void Track(ViewForm viewForm)
        {
            viewForm.Presenter = this;
            _openViews.Add(viewForm);
            viewForm.FormClosed += (sender, e) => _openViews.Remove(viewForm);
            viewForm.Disposed += (sender, e) => _openViews.Remove(viewForm);
        }

        private void OnWorkingScreen(Action<WorkingScreenForm> action)
        {
            var form = _workingScreenForm;
            if (form != null && form.IsHandleCreated && !form.IsDisposed)
            {
                try
                {
                    form.BeginInvoke(action, form);
                }
                catch (InvalidOperationException)
                {
                    // The working screen closed between the check and the call.
                }
            }
            else if (form != null)
            {
                form.HandleCreated += (sender, e) => form.BeginInvoke(action, form);
            }
        }
    }
}
