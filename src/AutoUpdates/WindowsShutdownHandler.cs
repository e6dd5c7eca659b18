/*
 * Registers a shutdown-block reason message for a WinForms window and later removes it. Both the
 * create and destroy calls go through NativeMethods and run on the form's UI thread via
 * BeginInvoke when called from another thread. ShutdownWarningInitiatedStatus records whether a
 * reason is currently registered, so destroy is attempted only after a successful create.
 */
using System;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    internal class WindowsShutdownHandler : IWindowsShutdownHandler, IDisposable
    {
        private Form _parentWindow;
        public bool ShutdownWarningInitiatedStatus { get; private set; }
        private const string WARNINGMESSAGE = "Installing updates, we'll be done soon.";

        internal WindowsShutdownHandler(Form parentWindow)
        {
            _parentWindow = parentWindow;
        }

        /// <summary>
        /// When marshalled, BeginInvoke returns at once, so ShutdownWarningInitiatedStatus is not
        /// yet updated when this method returns.
        /// </summary>
        public void SetShutdownWarningMessage()
        {
            if (_parentWindow.InvokeRequired)
            {
                _parentWindow.BeginInvoke(new System.Action(() =>
                                                            {
                                                                ShutdownWarningInitiatedStatus = NativeMethods.ShutdownBlockReasonCreate(_parentWindow.Handle, WARNINGMESSAGE);
                                                            }));
            }
            else
                ShutdownWarningInitiatedStatus = NativeMethods.ShutdownBlockReasonCreate(_parentWindow.Handle, WARNINGMESSAGE);
        }

        private void DestroyWarningMessages()
        {
            if (ShutdownWarningInitiatedStatus)
            {
                if (_parentWindow.InvokeRequired)
                {
                    _parentWindow.BeginInvoke(new System.Action(() =>
                                                                {
                                                                    // The flag is cleared only if the native call
                                                                    // reports success, so a failed destroy leaves it set
                                                                    // for a later attempt.
                                                                    if (NativeMethods.ShutdownBlockReasonDestroy(_parentWindow.Handle))
                                                                        ShutdownWarningInitiatedStatus = false;
                                                                }));
                }
                else
                {
                    if (NativeMethods.ShutdownBlockReasonDestroy(_parentWindow.Handle))
                        ShutdownWarningInitiatedStatus = false;
                }
            }
        }

        /// <summary>
        /// Same as Dispose(true) but without GC.SuppressFinalize, so the finalizer still runs
        /// later.
        /// </summary>
        public void DestroyShutdownWarningMessage()
        {
            Dispose(true);
        }

        #region IDispose

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyWarningMessages();
            }
        }
        /// <summary>
        /// Passes false, so the finalizer never touches the window handle or the native reason.
        /// </summary>
        ~WindowsShutdownHandler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


    }
}
