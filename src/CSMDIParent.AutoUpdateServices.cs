/*
 * Provides two services that the auto-update code calls back into the MDI parent form for, and
 * forwards IParentForm members to the form itself. The upgrade service closes the active company
 * file and, when that file is online, first hides the form and captures its data file guid. The
 * notification service builds popups that are docked at the form's top-right. It shows each popup
 * at once when the form can display it, and otherwise queues it. Each activation of the form with
 * a non-empty queue arms a one-second timer that tries once to flush the queue. Notifications are
 * posted to the UI thread, and each popup removes itself from the form's controls when closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALNEVIK.Huxley.Application.AutoUpdates;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Controls.Custom;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using Timer = System.Windows.Forms.Timer;

namespace VALNEVIK.Huxley.Application
{
	public partial class CSMDIParent : Form, IParentForm
	{
		#region Private/Protected Members

		private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();
		private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
		private delegate void UpdateUICultureDelegate();

		System.Windows.Forms.Form[] IParentForm.MdiChildren => MdiChildren;

		void IParentForm.Activate()
		{
			Activate();
		}

		void IParentForm.BringToFront() => BringToFront();

		private class AutoUpdateCompanyFileUpgradeService : IAutoUpdateCompanyFileUpgradeService
		{
			private readonly CSMDIParent _parentForm;

			public AutoUpdateCompanyFileUpgradeService(CSMDIParent parentForm)
			{
				_parentForm = parentForm;
			}

			/// <summary>
			/// Returns a guid only when the active company file is online, and the company file is
			/// closed either way. A null result therefore means either that no file was active or
			/// that the file was not online.
			/// </summary>
			public Guid? UpgradeCompanyFile()
			{
				Guid? dataFileGuid = null;
				var needToOpenCompanyFile = _parentForm?.UIViewPresenter?.ActiveCompanyFile?.IsOnlineFile == true;
				if (needToOpenCompanyFile)
				{
					_parentForm.Hide();
					dataFileGuid = _parentForm?.UIViewPresenter?.ActiveCompanyFile?.GetDataFileGuid();
				}

				_parentForm?._controller?.CloseCompanyFile(true);

				return dataFileGuid;
			}
		}

		private class PopupNotificationService : IUserNotificationService
		{
			private readonly CSMDIParent _parentForm;
			private const int TopMargin = 50;
			private const int RightMargin = 50;
			private const int TimerDelay = 1000;
			private readonly Timer _timer;
			private readonly List<Form> _pendingPopups = new List<Form>();
			public PopupNotificationService(CSMDIParent parentForm)
			{
				_parentForm = parentForm;
				_parentForm.Activated += ParentForm_Activated;
				// Passing the parent's container ties the timer's disposal to the form's
				// components. The timer starts disabled until an activation finds queued popups.
				_timer = new Timer(_parentForm.components) { Interval = TimerDelay };
				_timer.Tick += Timer_Tick;
			}

			/// <summary>
			/// The timer fires once per arming because it disables itself after the attempt. If
			/// CanDisplay is still false, the popups stay queued until the next activation arms it
			/// again.
			/// </summary>
			private void Timer_Tick(object sender, EventArgs e)
			{
				ProcessPendingNotifications();
				_timer.Enabled = false;
			}

			private void ParentForm_Activated(object sender, EventArgs e)
			{
				// An activation with an empty queue leaves the timer off.
				_timer.Enabled = _pendingPopups.Count > 0;
			}
			
			/// <summary>
			/// Every condition must hold: the form can take focus, a view model exists with an open
			/// company file, and at least one MDI child is open.
			/// </summary>
			private bool CanDisplay => _parentForm.CanFocus
			                    && _parentForm._viewModel != null
			                    && _parentForm._viewModel.HasOpenCompanyFile
			                    && _parentForm.MdiChildren.Length > 0;

			/// <summary>
			/// The queue is shown in arrival order and cleared only after a successful display.
			/// When display is not possible, the queue is left intact for a later attempt.
			/// </summary>
			private void ProcessPendingNotifications()
			{
				if (CanDisplay)
				{
					foreach (var pendingPopup in _pendingPopups)
					{
						pendingPopup.Show();
					}

					_pendingPopups.Clear();
				}
			}

			private void ProcessNotification(Form popup)
			{
				if (CanDisplay)
				{
					popup.Show();
					return;
				}

				_pendingPopups.Add(popup);
			}

			/// <summary>
			/// Unsubscribing and removing the closed popup from the parent's controls keeps closed
			/// popups from piling up in the form.
			/// </summary>
			private void Popup_FormClosed(object sender, FormClosedEventArgs e)
			{
				if (sender is Form form)
				{
					form.FormClosed -= Popup_FormClosed;
					_parentForm.Controls.Remove(form);
				}
			}

			/// <summary>
			/// This method may be called off the UI thread. BeginInvoke posts the popup's creation
			/// and display to the form's thread and returns without waiting.
			/// </summary>
			public void RegisterNotification(ConfirmationNotification notification)
			{
				_parentForm.BeginInvoke(new MethodInvoker(() =>
				{
					var popup = CreatePopupFromNotification(notification);
					ProcessNotification(popup);
				}));
			}

			private Form CreatePopupFromNotification(ConfirmationNotification notification)
			{
				var popup = new CusNotificationPopup(
					notification.Caption,
					notification.Message,
					notification.DetailText,
					notification.DetailImage,
					notification.LinkUrl,
					notification.YesAction?.Text,
					notification.YesAction?.Handler,
					notification.NoAction?.Text,
					notification.NoAction?.Handler,
					notification.OnDisplayAction,
					notification.TelemetryOnHyperlinkAction,
					notification.DetailedTextLinkUrl);

				popup.FormClosed += Popup_FormClosed;
				// The popup is placed 50 px from the top and 50 px in from the right edge. For
				// example, with a form 1000 px wide and a popup 300 px wide, Left = 1000 - 300 -
				// 50 = 650. The top-right anchor then keeps it at that offset when the form
				// resizes.
				_parentForm.Controls.Add(popup);
				popup.Parent = _parentForm;
				popup.Top = TopMargin;
				popup.Left = _parentForm.Width - popup.Width - RightMargin;
				popup.Anchor = AnchorStyles.Top | AnchorStyles.Right;

				return popup;
			}
		}
		#endregion

		#region Private/Protected Methods


		#endregion
	}
}
