/*
 * Handles what the main MDI form does when a company file's database version differs from the
 * running application. Depending on the case, the user is offered an upgrade, opening the file in
 * another installed version, or an application update through the auto-update service. Opening in
 * another version launches that executable with an "-f" file argument and sets
 * _exitAsAnotherVersionIsOpening so this form can exit. The form also sends forced logouts back to
 * the welcome window, runs the post-login steps, handles help and services menu clicks, and
 * answers WM_COPYDATA messages from another instance. Those messages either compare the signed-in
 * user or trigger a synchronised sign-out.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Reflection;
using System.Threading.Tasks;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controllers.Application;
using VALNEVIK.Huxley.UI.Controllers.ProductMessage;
using VALNEVIK.Huxley.UI.Controls;
using VALNEVIK.Huxley.UI.Framework.Utilities;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Forms.Controls;
using VALNEVIK.Huxley.UI.Model;
using VALNEVIK.Huxley.UI.Resources;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities.Context;
using MessageBox = System.Windows.Forms.MessageBox;
using MesssageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MesssageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using TaskScheduler = System.Threading.Tasks.TaskScheduler;
using VALNEVIK.Huxley.Utilities;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using ToolStrip = System.Windows.Forms.ToolStrip;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Squirrel;
using Application = System.Windows.Forms.Application;


namespace VALNEVIK.Huxley.Application
{
	public partial class CSMDIParent : global::System.Windows.Forms.Form, VALNEVIK.Huxley.UI.API.Base.IParentForm
	{
		/// <summary>
		/// Tells the caller of ProcessDbVersionLessThanAppVersion what to do next with the company
		/// file.
		/// </summary>
		private enum ProcessDbVersionLessThanAppVersionAction
		{
			/// <summary>
			/// Returned when the user declines or closes a prompt, and also when the file has been
			/// handed to another installed version instead of being upgraded here.
			/// </summary>
			Cancel,
			/// <summary>
			/// Returned once the upgrade is confirmed: the file is a restored file, no other users
			/// are logged on, or the user agreed to sign them out.
			/// </summary>
			OpenLogin,
			ContinueUpgradeOperation
		}
		/// <summary>
		/// Process db version that is less than the app version.
		///
		/// Precondition: company file db version is different from the runtime version.
		///
		/// Postcondition: company file is created/upgraded with the minor version specified. See
		/// <see cref="ProcessDbVersionLessThanAppVersionAction"/> for further information.
		/// </summary>
		/// <param name="companyFileUri"></param>
		/// <param name="isRestoredFile"></param>
		/// <param name="companyFileProduct"></param>
		/// <param name="requestedVersion"></param>
		/// <param name="requestedVersionComplianceRegion"></param>
		/// <param name="fileIsUpgradable"></param>
		/// <param name="fileIsNetworkMode"></param>
		/// <returns>Action</returns>
		private ProcessDbVersionLessThanAppVersionAction ProcessDbVersionLessThanAppVersion(string companyFileUri, string companyFileProduct, bool isRestoredFile, Version requestedVersion,
		                                                                                    ComplianceRegion requestedVersionComplianceRegion, bool fileIsUpgradable = true, bool fileIsNetworkMode = false)
		{
			// Only a confirming dialog sets this to true, and every path that leaves it false ends
			// in Cancel.
			bool okPressed = false;
			string dbVersion = GetProductName(this.Application.Version);
			string runtimeVersion = this.Application.Version.ToString(2);
			VersionDetection versionDetection = new VersionDetection();
			// An empty or whitespace result means the requested version is not installed on this
			// machine, and the region enum is passed to the lookup as its integer value.
			string requestedPathVersion = versionDetection.FindHuxleyClientInstallLocationByVersion(requestedVersion, (int) requestedVersionComplianceRegion);
			bool requestedPathVersionExist = !string.IsNullOrWhiteSpace(requestedPathVersion);
			bool isCloudFile = CompanyFileConstants.IsCloudFile(companyFileUri);
			//If requested version is not installed on the machine and its a cloud file
			if (isCloudFile && !requestedPathVersionExist)
			{
				okPressed = MessageBoxAlert.Show(MessageBoxAlertType.Warning, string.Format(Languages.Company_File_Needs_Upgrading_Online, companyFileProduct, dbVersion),
				                                 Languages.Company_File_Needs_Upgrading_Title, MessageBoxAlertButtons.YesNo)
				                              == DialogResult.Yes;
			}

			if (requestedPathVersionExist) //requested version is installed on the machine
			{
				bool retainVersions;
				// If the setting is missing or not a valid boolean, TryParse leaves retainVersions
				// false, so no uninstall note is added to the dialog.
				bool.TryParse(ConfigurationHelper.GetAppSettingValueFromSpecifiedExeConfiguration(requestedPathVersion, "IsAutoUpdateRetainedOldVersion"), out retainVersions);
				string autoUpdateVersioningAppend = retainVersions ? string.Format(Languages.AccountRight_OlderVersion_WillBeUninstalled, requestedVersion) : null;
				// An upgradable file gets a three-way choice (upgrade here, open in the older
				// version, or cancel) plus a help link. A non-upgradable file is only offered
				// opening in the installed requested version.
				DialogResult result = fileIsUpgradable
					                ? MessageBoxAlert.Show(MessageBoxAlertType.Warning, string.Format(Languages.Company_File_Upgrade_Or_Open, requestedVersion, runtimeVersion), "Upgrade or open?", MessageBoxAlertButtons.YesNoCancel,
					                                       string.Format("Yes, upgrade to {0}", runtimeVersion), string.Format("No, open it in {0}", requestedVersion), "Cancel", "Help me decide", 365, 41,
					                                       () => HelpUtility.LaunchHelp(Constants.HelpFile_VersionUpgrade, this), autoUpdateVersioningAppend, Huxley.Application.AutoUpdates.Configuration.Instance.VersionRetainProcessLearnMoreLink)
					                : MessageBoxAlert.Show(MessageBoxAlertType.Warning,
					                                       fileIsNetworkMode ? string.Format(Languages.Company_File_OpenAnotherVersionNetwork, runtimeVersion, requestedVersion) : string.Format(Languages.Company_File_OpenAnotherVersion, requestedVersion),
					                                       string.Format("Open in {0}?", requestedVersion), 
					                                       MessageBoxAlertButtons.OkCancel,
					                                       string.Format("Yes, open it in {0}", requestedVersion),
					                                       null,
					                                       Languages.MessageBoxAlert_Cancel,
					                                       null,
					                                       null,
					                                       null, 
					                                       false, 
					                                       true);
				// "No" in the upgradable dialog and "OK" in the non-upgradable dialog both mean
				// "open in the requested version", so this comparison picks the right button for
				// each dialog.
				if (result == (fileIsUpgradable ? DialogResult.No : DialogResult.OK)) 
				{
					if (!isCloudFile)
					{
						// Local paths are converted for the requested version using the
						// "/Default/" marker before being handed to the other executable.
						companyFileUri = _controller.ConvertLocalAccessModePathToLocalNetworkModePathIfRequired(companyFileUri, requestedVersion, "/Default/");
					}
					OpenCompanyFileWithAnotherVersion(companyFileUri, isCloudFile, requestedPathVersion);
					// Another process now opens the file, so the form is flagged to exit, and
					// Cancel stops any upgrade here.
					_exitAsAnotherVersionIsOpening = true;
					return ProcessDbVersionLessThanAppVersionAction.Cancel;
				}

				// For a non-upgradable file this is always false, so declining to open elsewhere
				// ends in Cancel.
				okPressed = fileIsUpgradable && result == DialogResult.Yes;
			}
			//will offer to upgrade on local installation only when the requested version is not installed
			else if (fileIsUpgradable && !isCloudFile)
			{
				okPressed = MessageBoxAlert.Show(MessageBoxAlertType.Warning, string.Format(Languages.Company_File_Needs_Upgrading_Local, requestedVersion, runtimeVersion), "Information",
				                                 MessageBoxAlertButtons.OkCancel, string.Format("Upgrade to {0}", runtimeVersion), null, "Cancel") == DialogResult.OK;
			}

			if (!okPressed)
			{
				return  ProcessDbVersionLessThanAppVersionAction.Cancel;
			}

			// A restored file goes straight to login without checking for other logged-on users.
			if (isRestoredFile)
			{
				return ProcessDbVersionLessThanAppVersionAction.OpenLogin;
			}
			if (!isCloudFile)
			{
				// Here the path is converted for the running version with "*" as the marker.
				// OpenCompanyFileWithAnotherVersion turns a "*" back into "/Default/" when it
				// builds its argument.
				companyFileUri = _controller.ConvertLocalAccessModePathToLocalNetworkModePathIfRequired(companyFileUri, this.Application.Version, "*");
			}
			string users = _controller.GetCompanyFileUsersLoggedOn(companyFileUri);

			// With nobody else logged on there is no one to sign out, so the upgrade can proceed
			// to login.
			if (string.IsNullOrWhiteSpace(users))
			{
				return ProcessDbVersionLessThanAppVersionAction.OpenLogin;
			}
			// Other users are logged on, so the upgrade needs explicit consent to sign them out;
			// any answer but OK cancels.
			if (MessageBoxAlert.Show(MessageBoxAlertType.Question, string.Format(Languages.Upgrade_Company_File_Text, runtimeVersion), Languages.One_More_Step_Finish_Updating,
			                         MessageBoxAlertButtons.OkCancel, Languages.SignOut_Users_And_Upgrade, null, Languages.MessageBoxAlert_Cancel, null, null, 
			                         string.Format(Languages.Users_Locked_Out, users),
			                         false,
			                         true) != DialogResult.OK)
			{
				return  ProcessDbVersionLessThanAppVersionAction.Cancel;
			}
			return ProcessDbVersionLessThanAppVersionAction.OpenLogin;
		}

		/// <summary>
		/// Builds an "-f" argument holding a file URI: cloud files drop the "CLOUD:" prefix and go
		/// under the cloud host, and local paths have "*" replaced with "/Default/". The other
		/// version's executable is started without waiting for it.
		/// </summary>
		private static void OpenCompanyFileWithAnotherVersion(string companyFileUri, bool isCloudFile, string requestedVersionAbsolutePath)
		{
			string openCompanyFileWithAnotherVersionArgument = isCloudFile
				                                                   ? string.Format("-f \"valnevik-arl://cloud.valnevik.com/{0}\"", companyFileUri.Replace("CLOUD:", null))
				                                                   : string.Format("-f \"valnevik-ar://{0}\"", companyFileUri.Replace("*", "/Default/"));
			Process.Start(new ProcessStartInfo(requestedVersionAbsolutePath) { Arguments = openCompanyFileWithAnotherVersionArgument});
		}

		/// <summary>
		/// Shows a modal progress box only if no live one exists, and returns true after it closes
		/// or false when one was already showing. The using block disposes the box once ShowDialog
		/// returns, so the field no longer has a handle and a later call can show a new box.
		/// </summary>
		private bool InitiateProgressBoxUpdateApplication(string title, string message, bool updateProgressMessages = false)
		{
			if (this._updateProgressBox == null || !this._updateProgressBox.IsHandleCreated)
			{
				using (this._updateProgressBox = new ProgressBox())
				{
					// Any shutdown warning held by the form's own handler is removed before a new
					// handler, tied to the progress box, registers its warning for the duration of
					// the dialog.
					if (this._windowsShutdownHandler.ShutdownWarningInitiatedStatus)
					{
						this._windowsShutdownHandler.DestroyShutdownWarningMessage();
					}

					using (WindowsShutdownHandler shutdownHandler = new WindowsShutdownHandler(_updateProgressBox))
					{
						shutdownHandler.SetShutdownWarningMessage();
						// Blocks until the progress box closes, so the caller's next steps run
						// only after the update check has finished.
						this._updateProgressBox.ShowDialog(" ", title, message, this, updateProgressMessages);
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles a company file that needs a newer version than the running application. For
		/// cloud files with auto-update enabled it offers an in-place update; otherwise it offers
		/// opening in an installed version or shows a download or self-service link.
		/// </summary>
		private void ProcessDbVersionGreaterThanAppVersion(string companyFileUri, Version requestedVersion, ComplianceRegion requestProductComplianceRegion, Version companyFileVersion, bool requiresUpgrade = false, bool fileIsNetworkMode = false)
		{
			void HyperlinkAction()
			{
				System.Diagnostics.Process.Start(Huxley.Application.AutoUpdates.Configuration.Instance.AutoUpdateReleaseNotes);
			}

			// The working screen is started before any prompt is shown.
			UIViewPresenter.StartWorkingScreen();

			bool isCloudFile = CompanyFileConstants.IsCloudFile(companyFileUri);
			if (isCloudFile && Huxley.Application.AutoUpdates.Configuration.Instance.IsAutoUpdateEnabled)
			{
				if (MessageBoxAlert.Show(string.Format(Languages.Application_RequiresUpdateToOpenCompanyFile_Message, requestedVersion.Major, requestedVersion.Minor),
					                     Languages.Application_RequiresUpdateToOpenCompanyFile_Caption,
					                     MessageBoxAlertButtons.OkCancel,
					                     "Update now",
					                     null,
					                     "Update Later",
					                     this,
					                     new List<Action> { HyperlinkAction }, null, null, false, false, null, true
				                     ) == DialogResult.Cancel)
				{
					// Declining is recorded in telemetry and nothing else happens.
					_telemetryTracker.TrackOnDemandUpdateAction(false);
					return;
				}

				_telemetryTracker.TrackOnDemandUpdateAction(true);
				// An update already downloaded earlier only needs a restart to apply, so no new
				// check is made.
				if (_autoUpdatesService?.UpdatedVersion != null)
				{
					_autoUpdatesService.RestartApp();
					return;
				}
				
				// The update check runs while the progress box blocks this method. UpdatedVersion
				// is then checked again to see whether the check produced an update.
				_autoUpdatesService.CheckForUpdates();
				InitiateProgressBoxUpdateApplication("Please wait while your software is updated.", "Checking for updates...", true);

				if (_autoUpdatesService?.UpdatedVersion != null)
				{
					_autoUpdatesService.RestartApp();
					return;
				}
				
				//If the version is installed for some reason, close the app to open the required version
				if (!string.IsNullOrWhiteSpace(new VersionDetection().FindHuxleyClientInstallLocationByVersion(requestedVersion, (int) requestProductComplianceRegion)))
				{
					SquirrelHelper.RestartApp();
					return;
				}

				//Display update failed message.
				MessageBoxAlert.Show(
					MessageBoxAlertType.Error, 
					"The update failed to download or install. Please check your network connection and try again.", 
					"Update failed", 
					MessageBoxAlertButtons.Ok,
					null,
					Languages.MessageBoxAlert_Close,
					null,
					this);
				// Nothing could be applied, so the method ends after the failure message and the
				// non-cloud flow below is skipped.
				return;
			}
	
			// Same major.minor text as ToString(2), shown in the mismatch messages.
			string runtimeVersion = string.Format("{0}.{1}", this.Application.Version.Major, this.Application.Version.Minor);
			string message;
			// A requested version with major 0 cannot be looked up, so the user only gets the
			// mismatch message with a downloads link chosen by region, New Zealand or otherwise
			// Australia.
			if (requestedVersion.Major == 0)
			{
				message = string.Format(Languages.Company_File_Version_Mismatch, runtimeVersion);
				MessageBoxAlert.Show(MessageBoxAlertType.Warning, message, "Information", MessageBoxAlertButtons.Ok, null, Languages.MessageBoxAlert_Close, null, null, new Action[]
				{
					() => CollabHelper.LaunchWebsite(requestProductComplianceRegion == ComplianceRegion.NewZealand ? Constants.Services_MyValnevikDownloads_NZ_Website : Constants.Services_MyValnevikDownloads_AU_Website)
				});
				return;
			}
	
			VersionDetection versionDetection = new VersionDetection();
			string requestedPathVersion = versionDetection.FindHuxleyClientInstallLocationByVersion(requestedVersion, (int) requestProductComplianceRegion);
	
			if (!string.IsNullOrWhiteSpace(requestedPathVersion))
			{
				// A network-mode file that also needs an upgrade gets a message naming both the
				// file's version and the requested version. Other cases name only the requested
				// version.
				message = requiresUpgrade ? 
								fileIsNetworkMode ?
									string.Format(Languages.Company_File_OpenAnotherVersionWithUpgradeNetwork, companyFileVersion, requestedVersion) :
									 string.Format(Languages.Company_File_OpenAnotherVersionWithUpgrade, requestedVersion)
						: string.Format(Languages.Company_File_OpenAnotherVersion, requestedVersion);
	
				// The button reads "upgrade" only for a network-mode file that requires an
				// upgrade; every other case reads "open it in".
				if (MessageBoxAlert.Show(MessageBoxAlertType.Warning, message, "Information", MessageBoxAlertButtons.OkCancel, string.Format(fileIsNetworkMode && requiresUpgrade ? "Yes, upgrade to {0}" : "Yes, open it in {0}", requestedVersion), null, Languages.MessageBoxAlert_Cancel) == DialogResult.OK)
				{
					if (!isCloudFile)
					{
						companyFileUri = _controller.ConvertLocalAccessModePathToLocalNetworkModePathIfRequired(companyFileUri, requestedVersion, "/Default/");
					}
					OpenCompanyFileWithAnotherVersion(companyFileUri, isCloudFile, requestedPathVersion);
					// Set only after OK and a successful launch call; Cancel leaves the form
					// running with nothing opened.
					_exitAsAnotherVersionIsOpening = true;
				}
			}
			else
			{
				// The requested version is not installed, so the link goes to the self-service
				// site for the region instead of downloads.
				message = string.Format(Languages.Company_File_Version_Mismatch, runtimeVersion);
				MessageBoxAlert.Show(MessageBoxAlertType.Warning, message, "Information", MessageBoxAlertButtons.Ok, null, Languages.MessageBoxAlert_Close, null, null, new Action[]
				{
					() => CollabHelper.LaunchWebsite(requestProductComplianceRegion == ComplianceRegion.NewZealand ? Constants.Services_MyValnevikSelfService_NZ_Website : Constants.Services_MyValnevikSelfService_AU_Website)
				});
			}
		}

		private void UIViewPresenter_ForceCompanyLogout(object sender, ForceCompanyLogoutEventHandlerArgs e)
		{
			ForceCompanyLogoutAndRedirectToLogin(e.CompanyFileToOpen);
		}

		private void ForceCompanyLogoutAndRedirectToLogin(string companyFile)
		{
			// The file to reopen is stored before the logout is queued or run, so it is already
			// set when ForceCompanyLogoutInvoker shows the welcome window.
			AutoLaunchParam = companyFile;
			ForceCompanyLogout();
		}

		private void ForceCompanyLogout()
		{
			// BeginInvoke posts the logout to the UI thread and returns at once. It needs a window
			// handle, so without one the logout runs directly on the current call.
			if (IsHandleCreated)
			{
				BeginInvoke((MethodInvoker)ForceCompanyLogoutInvoker);
			}
			else
			{
				ForceCompanyLogoutInvoker();
			}
		}

		private void ForceCompanyLogoutInvoker()
		{
			ShowWelcomeWindow(false, false);
		}

		/// <summary>
		/// Post-login steps run in a fixed order: command centre, role reminder, to-do list,
		/// resetting post-login processing, then the asynchronous notifications. The compliance
		/// region is copied into Program last.
		/// </summary>
		private void HandleOnLoginUpdateProcessResult()
		{
			ShowCommandCentre();
			_controller.ShowRemindAssignUserRoles();
			_controller.ShowToDoList();
			_controller.ResetPostLoginProcessing();
			ProcessAsyncNotificationTasks();
			Program.ComplianceRegion = UIViewPresenter.ProductProfile.ComplianceRegion;
		}

		private async void ProcessAsyncNotificationTasks()
		{
			// The scheduler is captured from the UI thread's synchronisation context, so the
			// continuation that shows the employee benefits task runs back on that thread.
			var taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
			// ContinueWith without options runs whether the announcement succeeds, fails or is
			// cancelled.
			await new InProductMessaging(_controller.GetNewMdiParentContext()).Announce(Program.GetUpdateType())
				.ContinueWith(task => _controller.ShowEmployeeBenefitsTask(), taskScheduler);
		}

		private void switchCompanyFileUserDropItem_Click(object sender, EventArgs e)
		{
			// SwitchUser is set before the logout is started, and the log shows "No information"
			// when no file was launched.
			SwitchUser = true;
			_logger.Debug($"SwitchUser(Switching): {LastLaunchedCompanyFile ?? "No information"}");
			ForceCompanyLogoutAndRedirectToLogin(LastLaunchedCompanyFile);
		}

		private void videosToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Failures are logged and not rethrown, so a failed help launch never reaches the
				// menu event.
				HelpUtility.LaunchVideos(this);
			}
			catch (Exception exception)
			{
				_logger.Error($"Failed to launch Videos.", exception);
			}
		}

		private void trainingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				HelpUtility.LaunchTraining(this);
			}
			catch (Exception exception)
			{
				_logger.Error($"Failed to launch Training.", exception);
			}
		}

		private void tsiServicesConnectedApps_Click(object sender, EventArgs e)
		{
			try
			{
				// The connection id is appended as a final path segment; for example, path "/apps"
				// and id "42" become "/apps/42".
				var (url, connectionId) = _controller.GetAppConnectionsData();
				var uriBuilder = new UriBuilder(url);
				uriBuilder.Path = string.Format("{0}/{1}", uriBuilder.Path, connectionId);
				CollabHelper.LaunchWebsite(uriBuilder.Uri.ToString());
			}
			catch (Exception exception)
			{
				_logger.Error($"Failed to open Connected Apps.", exception);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// WM_COPYDATA (0x004A) is the standard Windows message for passing a data block
			// between processes. It is handled here only while the SSO flow is enabled, and every
			// other message goes to the default handler.
			const int WM_COPYDATA = 0x004A;
			if (m.Msg == WM_COPYDATA && UI.Model.Feature.SsoServices.IsSsoFlowEnabled())
			{
				HandleCopyDataMessage(ref m);
				return;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Understands two payloads: "COMPARE_USER:&lt;username&gt;" and the exact text "SIGN_OUT".
		/// Empty or unknown payloads return without setting m.Result.
		/// </summary>
		private void HandleCopyDataMessage(ref Message m)
		{
			string copyDataString = ExtractCopyDataString(m.LParam);

			if (string.IsNullOrEmpty(copyDataString))
			{
				return;
			}

			if (copyDataString.StartsWith("COMPARE_USER:"))
			{
				m.Result = (IntPtr)HandleCompareUserMessage(copyDataString);
				return;
			}

			if (copyDataString == "SIGN_OUT")
			{
				m.Result = (IntPtr)HandleSignOutMessage();
				return;
			}
		}

		/// <summary>
		/// Reads the COPYDATASTRUCT that lParam points to and returns its payload as ANSI text, or
		/// an empty string when there is no data.
		/// </summary>
		private static string ExtractCopyDataString(IntPtr lParam)
		{
			var copyData = (Huxley.UI.Utilities.User32.COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(Huxley.UI.Utilities.User32.COPYDATASTRUCT));
			if (copyData.lpData == IntPtr.Zero || copyData.cbData <= 0)
			{
				return string.Empty;
			}

			// cbData counts bytes including the trailing null, so one is subtracted; for example,
			// "SIGN_OUT" sent as 9 bytes is read as 8 characters.
			return Marshal.PtrToStringAnsi(copyData.lpData, copyData.cbData - 1) ?? string.Empty;
		}

		/// <summary>
		/// The result goes back to the sending instance through m.Result: -1 when nobody is signed
		/// in here, 0 when the usernames match exactly, and 1 when a different user is signed in.
		/// </summary>
		private int HandleCompareUserMessage(string data)
		{
			const int SIGN_IN_DIFFERENT_USER = -1;
			const int SIGN_IN_SAME_USER = 0;

			var dataFromAnotherInstance = data.Substring("COMPARE_USER:".Length);
			var loggedInMyUsername = Application?.CloudContext?.LoggedInMyUsername;

			if (loggedInMyUsername == null)
			{
				return SIGN_IN_DIFFERENT_USER;
			}

			if (loggedInMyUsername == dataFromAnotherInstance)
			{
				return SIGN_IN_SAME_USER; 
			}

			return 1;
		}

		/// <summary>
		/// Always replies 1. When a user is signed in, the sign-out is queued with BeginInvoke so
		/// this handler returns at once and the sender is not kept waiting while dialogs are shown.
		/// </summary>
		private int HandleSignOutMessage()
		{
			const int SIGN_OUT_SYNCED_SIGNED_OUT = 1;
			if (string.IsNullOrEmpty(Application?.CloudContext?.LoggedInMyUsername))
			{
				return SIGN_OUT_SYNCED_SIGNED_OUT;
			}

			this.BeginInvoke(new Action(() =>
			{
				ShowSignOutNotificationDialog();
				CloseAllModalForms();
				_controller.CloseCompanyFile(forceDataImport: true);
				_controller.LogOutFromCloud(displayWhatsNew: false);
				// If the welcome window loop is already running it is not started a second time.
				if (!_isInWelcomeWindowLoop)
				{
					ShowWelcome();
				}
			}));
			return SIGN_OUT_SYNCED_SIGNED_OUT;
		}

		/// <summary>
		/// Order matters: the user sees the dialog and the alert is tracked before open forms and
		/// the company file are closed, the cloud session ends, and the welcome window returns.
		/// </summary>
		protected virtual void HandleRestrictedAccess()
		{
			ShowRestrictedAccessDialog();
			_telemetryTracker.TrackRestrictedAccessAlert();
			CloseAllModalForms();
			_controller.CloseCompanyFile();
			_controller.LogOutFromCloud();
			ShowWelcome();
		}

		protected virtual void ShowRestrictedAccessDialog()
		{
			MessageBoxAlert.Show(MessageBoxAlertType.Error, Languages.UserLogin_RestrictedRole_Description, Languages.UserLogin_RestrictedRole_Title);
		}

		/// <summary>
		/// Disposes the designer's component container before the base form releases its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
	}
}
