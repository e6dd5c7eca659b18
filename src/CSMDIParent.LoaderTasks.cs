/*
 * Part of the main window class. It turns service-call failures into a user-facing error message
 * and starts four background tasks, each of which builds its own new context from the controller
 * and initialises one utility: help, Flare, payroll launch or timesheet load. The tasks run on the
 * default thread-pool scheduler and share the active company file's cancellation token, so
 * cancelling that token before a task starts cancels the task. Two helpers read and store the last
 * logged-in user, keyed by the controller's identification of a company file URI.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.API.Utilities;
using VALNEVIK.Huxley.UI.Controllers.Helpers;
using VALNEVIK.Huxley.UI.Controllers.Payroll;
using VALNEVIK.Huxley.UI.Controllers.Timesheet;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.Application
{
	public partial class CSMDIParent : Form, IParentForm
	{
		/// <summary>
		/// Accepts only timeouts and exceptions that CommunicationExceptionHandler recognises. Any
		/// other exception is rethrown as an ArgumentException that wraps it.
		/// </summary>
		internal static void DisplayServiceCallFailureMessageBox(Exception e, Action<string> showErrorMessage = null)
		{
			string message;
			if (e is TimeoutException)
			{
				message = Languages.CSMDIParent_Timeout;
			}
			else
			{
				if (!new CommunicationExceptionHandler().IsCommunicationException(e))
				{
					throw new ArgumentException(string.Format("Unexpected exception type '{0}'", e.GetType().FullName), "e", e);
				}
				message = Languages.CSMDIParent_CommunicationFailure;
			}
			// A supplied callback takes the message in place of the modal error box.
			if (showErrorMessage != null)
			{
				showErrorMessage.Invoke(message);
				return;
			}
			MessageBoxAlert.Show(MessageBoxAlertType.Error, message, MessageBoxAlertButtons.OK);
		}

		private Task StartHelpLoaderTask()
		{
			return Task.Factory.StartNew(delegate()
			{
				// An ObjectDisposedException is ignored. Any other exception faults the returned
				// task.
				try
				{
					IUIContext newMdiParentContext = this._controller.GetNewMdiParentContext();
					HelpUtility.InitializeHelpUtility(newMdiParentContext, null, null);
					// Copies the user's field-help preference into the global hover-help switch.
					HoverHelpManager.ShowHoverHelp = newMdiParentContext.UserPreferences.ShowFieldHelp;
				}
				catch (ObjectDisposedException)
				{
				}
			}, UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
		}

		private Task StartFlareLoaderTask()
		{
			return Task.Factory.StartNew(delegate()
			{
				try
				{
					IUIContext newMdiParentContext = this._controller.GetNewMdiParentContext();
					FlareHelper.InitializeFlareUtility(this.UIViewPresenter, newMdiParentContext, this._controller.GetIdamAuthenticator(newMdiParentContext), null);
				}
				catch (ObjectDisposedException)
				{
				}
			}, UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
		}

		private Task StartPayrollLaunchTask()
		{
			return Task.Factory.StartNew(delegate()
			{
				try
				{
					IUIContext newMdiParentContext = this._controller.GetNewMdiParentContext();
					PayrollLaunchUtility.InitializePayrollLaunchUtility(this.UIViewPresenter, newMdiParentContext);
				}
				catch (ObjectDisposedException)
				{
				}
			}, UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
		}

		private Task StartTimesheetLoaderTask()
		{
			return Task.Factory.StartNew(delegate()
			{
				try
				{
					IUIContext newMdiParentContext = this._controller.GetNewMdiParentContext();
					TimesheetLoadUtility.InitializeTimesheetLoadUtility(this.UIViewPresenter, newMdiParentContext);
				}
				catch (ObjectDisposedException)
				{
				}
			}, UIViewPresenter.ActiveCompanyFile.CancellationTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default);
		}

		private string GetLastLoggedOrDefaultUser(string companyFileUri)
		{
			// Falls back to the localised default user name when no user is stored for this file.
			return UserSettingsStorageHelper.GetLastLoggedUser(this._controller.GetCompanyFileUriIdentification(companyFileUri)) ?? Languages.Default_User;
		}

		private void SaveLastLoggedUser(string companyFileUri, string user)
		{
			UserSettingsStorageHelper.SetLastLoggedUser(this._controller.GetCompanyFileUriIdentification(companyFileUri), user);
		}
	}
}
