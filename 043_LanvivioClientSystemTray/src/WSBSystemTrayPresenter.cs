/*
 * Drives the system-tray icon. It takes the tray view's menu events and global events on
 * CommonData and turns them into raised application events, dialogs, balloon messages and tooltip
 * updates. Logout runs through OnLogOut, which lists active sync jobs, asks the user whether to
 * log out or close, then closes open forms and logs out through the client manager. Platform
 * exceptions reported by DirtyObjectsRenderer are moved onto the view's UI thread and sorted by
 * type into retry prompts, re-login, multi-factor authentication views or permission messages.
 * Each of these sets ex.Retry to tell the caller whether to repeat the failed call.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Collections.Generic;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBUpdater;
using WSBCommunicationAdapter;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using System.Text;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Client.SystemTray
{
	public class WSBSystemTrayPresenter : BasePresenter
	{
		/// <summary>
		/// Besides the interface members, the view is cast to Control in OnPlatformExceptionHandler
		/// and to Form as the dialog owner in OnLogOut, so the cast in the exception handler needs
		/// the view to be a WinForms control.
		/// </summary>
		private readonly IWSBSystemTrayView m_view;
		/// <summary>
		/// Queue form tracked so logout can close it; it is replaced only when it is null or
		/// already disposed.
		/// </summary>
		private WSBSyncQueueForm m_SyncQueueForm = null;
		/// <summary>
		/// True while the communication-error prompt is open; a second communication exception
		/// arriving meanwhile returns false at once without another prompt.
		/// </summary>
		private bool m_showRetry = false;
		/// <summary>
		/// True while the session re-login popup is open, so a nested session-expired exception is
		/// answered with false instead of a second popup.
		/// </summary>
		private bool m_showSessLogin = false;
		// Status Notification to check for change in status for all the sync jobs
		private StatusNotification m_statNotify = null;
		/// <summary>
		/// Set through the IgnorePlatformException event; while true, every platform exception is
		/// answered with Retry = false and shows no UI.
		/// </summary>
		private bool m_ignorePlatformExc = false;

		/// <summary>
		/// Subscribes to view events and to static or singleton events, so those publishers keep a
		/// reference to this presenter for as long as they live.
		/// </summary>
		public WSBSystemTrayPresenter(IWSBSystemTrayView view)
            : base(view)
        {
			m_view = view;

			// Attach all handers to View object
			m_view.ExitApplication += new EventHandler<FormClosingEventArgs>(m_view_ExitApplication);
			m_view.ShowWSBClient += new EventHandler<EventArgs>(m_view_ShowWSBClient);
			m_view.ShowWSBQueue += new EventHandler<EventArgs>(OnShowWSBQueue);
			m_view.ShowPreferences += new EventHandler<EventArgs>(OnShowPreferences);
			m_view.LogIn += new EventHandler<EventArgs>(m_view_LogIn);
			m_view.LogOut += new EventHandler<EventArgs>(m_view_LogOut);
			m_view.OpenReports += new EventHandler<EventArgs>(OnOpenReports);
			m_view.OpenDW += new EventHandler<EventArgs>(OnOpenDW);
			m_view.OpenPrintWizard += new EventHandler<EventArgs>(OnOpenPrintWizard);
			m_view.SendErrorLog += new EventHandler<EventArgs>(OnSendErrorLog);

			// Attach all handlers to CommonData
			DirtyObjectsRenderer.ExceptionHandler += new EventHandler<InvokeExceptionEventArg>(OnPlatformExceptionHandler);

			// Create Singlton
			ShowDownloadWizard.GetInstance();
			ShowPrintWizard.GetInstance();

			// Global Event Handlers
			CommonData.Instance().WorkspaceUpdated += new EventHandler<EventArgs>(OnShowWSBQueue);
			CommonData.Instance().NetworkStatusChange += new EventHandler<NetStatusChangeArg>(OnNetworkStatusChange);
			CommonData.Instance().SyncJobComplete += new EventHandler<JobSelectArgs>(OnJobComplete);
			CommonData.Instance().IgnorePlatformException += new EventHandler<StatusEventArgs>(OnIgnorePlatformException);
		}

		/// <summary>
		/// true takes the StatusNotification singleton; false closes it only if one was taken
		/// earlier. The field is not cleared, so a repeated stop calls Close again on the same
		/// instance.
		/// </summary>
		public void StartStopNotifyThread(bool start)
		{
			if (start)
			{
				m_statNotify = StatusNotification.Instance();
			}
			else
			{
				if (m_statNotify != null)
				{
					m_statNotify.Close();
				}
			}
		}

		public bool EnableMenu
		{
			set { m_view.EnableMenu = value; }
		}

		/// <summary>
		/// Returns without touching e when there is no user, the user is offline or the view is
		/// disconnected, so the close goes ahead with no prompt and no logout call.
		/// </summary>
		public void OnLogOut(object sender, FormClosingEventArgs e)
		{
			//Get userPreferences and rememberLogoutCloseSetting to decide on popping about active jobs
			UserPreferences userPreferences = null;
			string RememberLogoutCloseSetting = "";

			if (CurrentUser == null || (CurrentUser.NetWorkStatus == NetWorkStatus.Offline) || (m_view.Connected == false))
				return;

			StringBuilder jobNames = new StringBuilder();
			// Platform exceptions are ignored while the job list is read, so a failing server call
			// here yields Retry = false instead of a retry or login dialog; the finally block
			// switches this off again even if the query throws.
			CommonData.Instance().RaiseIgnorePlatformException(sender, new StatusEventArgs(true));

			bool bJobsRunning = false;
			try
            {
				ISyncJob[] jobArr = CurrentUser.GetSyncJobs();

				//popup for jobs that are "Running"
				if (jobArr != null && jobArr.Length > 0)
				{
					foreach (ISyncJob job in jobArr)
					{
						// Only jobs shown as Updating or Ready are named in the prompt, one name
						// per line.
						if ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Updating || (SyncJobStatus)job.DisplayStatus == SyncJobStatus.Ready)
						{
							string jobstr = string.Format(CultureInfo.CurrentCulture,
								"{0}{1}",
								job.DisplayName,
								Environment.NewLine);
							jobNames.Append(jobstr);
						}
					}
				}

				// IsAnyJobRunning is checked separately, so the warning can appear even when no
				// job name was collected.
				if (CurrentUser.IsAnyJobRunning())
				{
					bJobsRunning = true;
				}
			}
			finally
			{
				CommonData.Instance().RaiseIgnorePlatformException(sender, new StatusEventArgs(false));
			}
			userPreferences = GetUserPreferences();

			// The remembered logout/close choice is read only when the request did not come from
			// the tray view itself; from the tray view the setting stays empty.
			if (sender.GetType() != typeof(WSBSystemTrayView))
			{
				if (userPreferences != null && userPreferences.General != null)
				{
					RememberLogoutCloseSetting = userPreferences.General.RememberLogoutCloseSetting;
				}
			}

			string message = "";
			//Check if any job is Running
			if (jobNames.Length > 0 | bJobsRunning == true)
			{
				string bodyMsg = string.Format(CultureInfo.CurrentCulture,
							Lanvivio.Client.SystemTray.Properties.Resources.RunTaskMsg,
							Environment.NewLine,
							jobNames);

				message = Lanvivio.Client.SystemTray.Properties.Resources.RunTasksTitle +
						Environment.NewLine +
						Environment.NewLine + bodyMsg;
			}
			//No jobs is running but display generic logout message.
            else if (sender.GetType() != typeof(WSBSystemTrayView) && !(sender is Exception) && String.IsNullOrEmpty(RememberLogoutCloseSetting))
            {
				// The generic logout prompt appears only when no jobs are active, the sender is
				// neither the tray view nor an exception, and no choice has been remembered.
				message = Lanvivio.Client.SystemTray.Properties.Resources.LogoutTitle + Environment.NewLine +
						Environment.NewLine + Lanvivio.Client.SystemTray.Properties.Resources.LogoutMsg;
			}

			// Default when no dialog is shown: a remembered value equal to LogClose gives Yes and
			// continues to the logout steps; anything else, including an empty setting, gives No
			// and the switch below returns. For example, from the tray view with no jobs running
			// the message stays empty, the setting is empty, and the method returns with no
			// logout.
			DialogResult userSelection = (RememberLogoutCloseSetting == Lanvivio.Client.SystemTray.Properties.Resources.LogClose) ? DialogResult.Yes : DialogResult.No;

			if (!string.IsNullOrEmpty(message))
			{
				// During a Windows shutdown no dialog is shown and the default selection from
				// above decides.
				if (e.CloseReason != CloseReason.WindowsShutDown)
				{
					// Data trust checking is turned off while the logout dialog is up and turned
					// back on once it closes.
					Security.CurrentDataTrustManager.IsCheckDataTrust = false;
					bool allowRememberMe = false;
					// TryParse leaves allowRememberMe false when the setting is missing or not a
					// valid boolean.
					bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowRememberMe"), out allowRememberMe);
					bool enableClearRememberedSettings = false;
					string otpToken = String.Empty;
					string userName = String.Empty;
					string ssoPartnerIdpId = CommonUtilities.SsoPartnerIdpId;
					string ssoRedirectURL = CommonUtilities.IAMSSORedirectUrl;
					// The clear-remembered-settings checkbox is offered when remember-me is
					// allowed and any of these holds: an SSO partner id or redirect URL is set, a
					// ticket is stored, or a username is stored; checking stops at the first one
					// found.
					if (allowRememberMe)
					{
						// Currently, if SSOPartnerIdpId or IAMSSORedirectUrl has vaule, ClearRememberedSettings CheckBox should show. 
						if(!string.IsNullOrEmpty(ssoPartnerIdpId) || !string.IsNullOrEmpty(ssoRedirectURL))
						{
							enableClearRememberedSettings = true;
						}
						if (!enableClearRememberedSettings)
						{
							enableClearRememberedSettings = TicketStorage.RetrieveCurrentTicketNumber(out otpToken, out userName);
						}
						if (!enableClearRememberedSettings)
						{
							enableClearRememberedSettings = UsernameStorage.RetrieveCurrentUsername(out userName);
						}
					}
					LogoutOptionsForm logoutOptionsForm = new LogoutOptionsForm();
					logoutOptionsForm.Message = message;
					logoutOptionsForm.ShowClearRememberSettings = enableClearRememberedSettings;
					// The owner is m_view as Form, which is null if the view is not a Form.
					userSelection = logoutOptionsForm.ShowDialog(m_view as Form);
					if (userSelection != DialogResult.Cancel)
					{
						if (userPreferences != null)
						{
							// A remembered Yes is saved as LogClose and any other non-cancel
							// answer as LogLogout; this step reads userPreferences.General without
							// a null check.
							if (logoutOptionsForm.ChkRememberSettings.Checked)
							{
								userPreferences.General.RememberLogoutCloseSetting =
									(userSelection == DialogResult.Yes) ? Lanvivio.Client.SystemTray.Properties.Resources.LogClose : Lanvivio.Client.SystemTray.Properties.Resources.LogLogout;
								CurrentUser.SaveUserOption(userPreferences);
							}
						}
						// Clearing remembered settings empties both SSO configuration values and
						// deletes the stored ticket and username.
						if (logoutOptionsForm.ClearRememberSettings)
						{
							Lanvivio.Common.Utilities.ConfigurationUpdate.ConfigurationUpdateHelper.UpdateSSOPartnerIdpId(string.Empty);
							Lanvivio.Common.Utilities.ConfigurationUpdate.ConfigurationUpdateHelper.UpdateIAMSSORedirectUrl(string.Empty);
							TicketStorage.DeleteCurrentTicketNumber();
							UsernameStorage.DeleteCurrentUsername();
						}
					}
					Security.CurrentDataTrustManager.IsCheckDataTrust = true;
				}
			}

			// Cancel sets e.Cancel so the pending close is stopped; No returns with e untouched;
			// any other result goes on to the logout steps below.
			switch (userSelection)
			{
				case DialogResult.Cancel:
					e.Cancel = true;
					return;
				case DialogResult.No:
					return;
			}

			// Teardown order: close the queue form, close both wizards, log out through the client
			// manager, mark the view disconnected, then log.
			if (m_SyncQueueForm != null)
			{
				m_SyncQueueForm.Close();
				m_SyncQueueForm = null;
			}
			ShowDownloadWizard.CloseDownloadWizard();
			ShowPrintWizard.ClosePrintWizard();

			// log out the user
			ClientManager clientManager = AbstractController.getInstance() as ClientManager;
			// If the controller instance is not a ClientManager the logout call is skipped, but
			// the view is still marked disconnected.
			if (clientManager != null)
			{
				clientManager.LogOut();
			}
			m_view.Connected = false;
			ILCLogging.HandleLogging("User Logged Out", LogMessageType.GENERIC, LogMessagePriority.MEDIUM);
		}
	

		void OnShowWSBQueue(object sender,EventArgs e)
		{
			// In file-split mode the queue form is never shown.
			if (!CurrentUser.IsFileSplitMode())  //hide eventqueue
			{
				WSBSyncQueueForm form = WSBSyncQueueForm.showForm();
				// showForm's result is kept only when no live form is tracked, so the tracked form
				// stays the first one still open, and that is the one logout closes.
				if (m_SyncQueueForm == null || m_SyncQueueForm.IsDisposed)
				{
					m_SyncQueueForm = form;
				}
			}
		}
		/// <summary>
		/// Builds a two-line tooltip: SystemTrayMsg, then either LoggedInAs followed by the user
		/// name or LoggedOut. The same text is also logged.
		/// </summary>
		private void OnNetworkStatusChange(object sender, NetStatusChangeArg e)
		{
			if (e == null || e.User == null)
				return;

			bool bConnected = (e.User.NetWorkStatus == NetWorkStatus.Online);
			m_view.Connected = bConnected;

			string loggedInAsMessage = bConnected ?
				Lanvivio.Client.SystemTray.Properties.Resources.LoggedInAs + e.User.Name :
				Lanvivio.Client.SystemTray.Properties.Resources.LoggedOut;

			string tltip = string.Format(CultureInfo.CurrentCulture,
							"{0}\n{1}",
							Lanvivio.Client.SystemTray.Properties.Resources.SystemTrayMsg,
							loggedInAsMessage);
			m_view.SetToolTip(tltip);
			ILCLogging.HandleLogging(tltip, LogMessageType.GENERIC, LogMessagePriority.MEDIUM);
		}
		private void OnJobComplete(object sender, JobSelectArgs e)
		{
			// The balloon title combines the workspace name with the localized job status.
			if (e.SelectedJob == null)
				return;

			string title = string.Format(CultureInfo.CurrentCulture,
						Lanvivio.Client.SystemTray.Properties.Resources.SyncJobComplete,
						e.SelectedJob.WorkspaceName,
						ILResources.GetEnumString(e.SelectedJob.DisplayStatus));

			string body = "";
			ISyncCommand[] commands = e.SelectedJob.getCommandProxyList();
			// If the job has no command list, the body stays empty, yet the balloon is still shown
			// and the empty body is still logged.
			if (commands != null)
			{
				int total = 0;
				foreach (ISyncCommand cmd in commands)
				{
					// Cancelled commands (shown Stopped) count as finished along with completed ones
					// (shown OK). For example, 3 completed and 1 cancelled out of 5 gives "4 of 5".
					if ((SyncCommandStatus)cmd.DisplayStatus == SyncCommandStatus.OK ||
						(SyncCommandStatus)cmd.DisplayStatus == SyncCommandStatus.Stopped)
					{
						total++;
					}
				}
				// The end time uses the "G" format, which gives the short date and long time in
				// the current culture.
				body = string.Format(CultureInfo.CurrentCulture,
							Lanvivio.Client.SystemTray.Properties.Resources.SyncCmdsComplete,
							total,
							commands.Length,
							e.SelectedJob.EndDateTime.ToString("G", CultureInfo.CurrentCulture));
			}
			m_view.ShowBalloonMsg(title, body);

			//if user has logged in Async mode, then remove the job once it completes.
			if (CurrentUser != null && CurrentUser.IsFileSplitMode())
			{
				// In file-split mode every job in the proxy list that is Cancelling, Removed or
				// Cancelled is removed, not only the job that just finished.
				ISyncJob[] jobArr = CurrentUser.getSyncJobProxyList();
				if (jobArr != null)
				{
					foreach (ISyncJob job in jobArr)
					{
						if (job != null)
						{
							if ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Cancelling ||
								(SyncJobStatus)job.DisplayStatus == SyncJobStatus.Removed ||
								(SyncJobStatus)job.DisplayStatus == SyncJobStatus.Removed ||
								(SyncJobStatus)job.DisplayStatus == SyncJobStatus.Cancelled)
							{
								job.remove();
							}
						}
					}
				}
			}

			ILCLogging.HandleLogging(body, LogMessageType.GENERIC, LogMessagePriority.MEDIUM);
		}

		private void OnIgnorePlatformException(object sender, StatusEventArgs e)
		{
			m_ignorePlatformExc = e.Status;
		}

		private void OnPlatformExceptionHandler(object sender, InvokeExceptionEventArg ex)
		{
			// Exceptions can be reported from worker threads; Invoke reruns this handler on the
			// view's UI thread and waits for it, so ex.Retry is set before the caller reads it.
			if (((Control)m_view).InvokeRequired)
			{
				((Control)m_view).Invoke(new EventHandler<InvokeExceptionEventArg>(OnPlatformExceptionHandler), new object[] { sender, ex });
			}
			else
			{
				if (m_ignorePlatformExc)
				{
					ex.Retry = false;
					return;
				}

				// Communication failures prompt to retry or log out; a false answer, including one
				// from a nested failure while the prompt is already open, ends in
				// ApplicationExitException.
				if (sender is WebServiceCommunicationException)
				{
					ex.Retry = handleServerCommException(sender);
					if (ex.Retry == false)
					{
						throw new ApplicationExitException("User Logged Out", sender as Exception);
					}
				}
				else if (sender is Lanvivio.Common.Utilities.Exceptions.SessionExpiredException)
				{
					// Session expiry shows the re-login popup; its result becomes the retry
					// decision.
					ex.Retry = handleSessionTimeoutException(sender);
				}
				else if (sender is Lanvivio.Common.Utilities.WSBException.CustomException.MultiFactorAuthenticationException)
				{
					// When IsSecondTime is set, both MFA flags are reset and the handler returns
					// with ex.Retry left at whatever value it had on arrival.
					if (CommonData.Instance().IsSecondTime)
					{
						CommonData.Instance().IsCanceledDeliveryMethod = false;
						CommonData.Instance().IsSecondTime = false;
						return;
					}
					ex.Retry = HandleMultiFactorAuthenticationException(sender);
					var multiFactorAuthenticationException = sender as Lanvivio.Common.Utilities.WSBException.CustomException.MultiFactorAuthenticationException;

					// For this one error code an error box is shown, and Retry is forced false
					// only if that box returns No.
					if (multiFactorAuthenticationException.ErrorCode == "IL_ARC_400_32_10" &&
						System.Windows.Forms.DialogResult.No==ILMessageBox.Show(Lanvivio.Client.SystemTray.Properties.Resources.Error_PasswordDelivery_Caption + Environment.NewLine + Environment.NewLine + 									Lanvivio.Client.SystemTray.Properties.Resources.Error_PasswordDelivery_Message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error))
					{
                        ex.Retry = false;
					}
					// With no retry, the OTP delivery view code asks the current secured workspace
					// for its delivery methods again; any other MFA code throws
					// UserCancelledException.
					if (ex.Retry == false)
					{
						if (multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOptionView")
						{
							Lanvivio.Common.BusinessObject.Interface.IWorkspace selectedWS = CommonData.Instance().CurrentSecuredWorkspace;
							if (selectedWS == null)
								return;
							selectedWS.GetDeliveryMethodsToSendOneTimePassword();
						}
						else
						{
							throw new UserCancelledException("User Cancelled MultiFactorAuthentication");
						}
					}
					else if ((ex.Retry && multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOptionView") || (multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OneTimePassword" || multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_SecurityQuestion"))
					{
						// For one-time-password and security-question codes this branch is reached
						// whatever Retry is; a pending authentication failure forces one more
						// retry and clears its flag.
						if (CommonData.Instance().IsAuthenticationFailed)
						{
							ex.Retry = true;
							CommonData.Instance().IsAuthenticationFailed = false;
						}
					}
					else if (ex.Retry && multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOption")
					{
						// For the delivery-option code, retry is refused when delivery was
						// cancelled on a second attempt or when a user logout is pending (that
						// flag is consumed here); otherwise the call is retried.
						var IsCanceledDeliveryMethod = CommonData.Instance().IsCanceledDeliveryMethod;
                        var issecondtime = CommonData.Instance().IsSecondTime;
                        if (IsCanceledDeliveryMethod && issecondtime)
						{
							ex.Retry = false;
						}
						else if (CommonData.Instance().IsUserLogout)
						{
							CommonData.Instance().IsUserLogout = false;
							ex.Retry = false;
						}
						else
						{
							ex.Retry = true;
						}
					}
				}
				else if (sender is InvokeBusyException)
				{
				}
				else if (sender is PermissionException)
				{
					// Resource keys come from the error code: code X looks up "X_Title" for the
					// caption and "X" for the text, falling back to "X: message" and the default
					// product caption. The handler then always throws UserCancelledException.
					string caption = ILResources.GetString(((PermissionException)sender).ErrorCode + "_Title");
					string message = ILResources.GetString(((PermissionException)sender).ErrorCode);

					if (string.IsNullOrEmpty(message))
					{
						message = ((PermissionException)sender).ErrorCode + ": " + ((PermissionException)sender).Message;
					}

					ILMessageBox.Show(message,
						string.IsNullOrEmpty(caption) ? ILResources.ILWorkspaceBuilder : caption,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
					ex.Retry = false;

					if (ex.Retry == false)
					{
						throw new UserCancelledException("User Cancelled PermissionException", sender as Exception);
					}
				}
			}
		}
		/// <summary>
		/// Shows the login popup, passing whether there is no current user and the display name. On
		/// cancel with no display name (no successful login yet) the app exit is raised and false
		/// is returned. On cancel after a login, UserCancelledException is thrown. On success the
		/// MFA flags are cleared and true is returned.
		/// </summary>
		bool handleSessionTimeoutException(object sender)
		{
			bool ret = false;
			if (m_showSessLogin) //if another session timeout exception came while we are showing the log in box, ignore it
				return false;
			m_showSessLogin = true;
			if (false == m_view.ShowLoginPopupWindow(CurrentUser == null, CurrentUser != null ? CurrentUser.DisplayName : string.Empty))
			{

				FormClosingEventArgs closeReason = new FormClosingEventArgs(CloseReason.FormOwnerClosing, false);

				// We check the user display name because it is only populated after a Successful login
				if (CurrentUser == null || string.IsNullOrEmpty(CurrentUser.DisplayName))
				{
					CommonData.Instance().RaiseExitApp(sender, closeReason);
				}
				else
				{
					m_showSessLogin = false;
					throw new UserCancelledException("User Cancelled Re-Login", sender as Exception);
				}
			}
			else
			{
				ret = true;
				CommonData.Instance().IsCanceledDeliveryMethod = false;
				CommonData.Instance().IsSecondTime = false;
			}
			m_showSessLogin = false;
			return ret;
		}
		
		/// <summary>
		/// Resolves the exception's workspace id into CommonData.CurrentSecuredWorkspace,
		/// overwriting it even with null, then picks the view by error code. A missing id or
		/// unknown workspace returns false without showing anything.
		/// </summary>
		bool HandleMultiFactorAuthenticationException(object sender)
		{
			var multiFactorAuthenticationException = sender as Lanvivio.Common.Utilities.WSBException.CustomException.MultiFactorAuthenticationException;
			if (multiFactorAuthenticationException != null && !string.IsNullOrEmpty(multiFactorAuthenticationException.WorkspaceId))
			{
				CommonData.Instance().CurrentSecuredWorkspace = CurrentUser.GetWorkspaceById(multiFactorAuthenticationException.WorkspaceId);

				if (CommonData.Instance().CurrentSecuredWorkspace == null)
				{
					return false;
				}
				if (multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOption")
				{
					return m_view.ShowChooseDeliveryMethodView();
				}
				else if (multiFactorAuthenticationException.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOptionView")
				{
					return m_view.ShowOTPAuthenticationView(multiFactorAuthenticationException.AdditionalInfo);
				}
				else
				{
					return m_view.ShowMultiFactorAuthenticationView();
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Shows a Yes/No error box relabelled as retry and logout; Yes means retry (true), No
		/// raises an application exit and returns false.
		/// </summary>
		bool handleServerCommException(object sender)
		{
			bool ret = false;
			if (m_showRetry)  // don't do anything if we already prompted
				return false;

			m_showRetry = true;

			string[] buttonLabels = { Lanvivio.Client.SystemTray.Properties.Resources.CommRetry,
										Lanvivio.Client.SystemTray.Properties.Resources.CommLogout };

			if (ILMessageBox.Show(Lanvivio.Client.SystemTray.Properties.Resources.CommError,
						ILResources.ILWorkspaceBuilder,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Error,
							buttonLabels) == DialogResult.No)
			{
				// While logging out, m_showRetry stays true, so communication errors raised during
				// the logout return false without prompting.
				FormClosingEventArgs closeReason = new FormClosingEventArgs(CloseReason.ApplicationExitCall, false);
				CommonData.Instance().RaiseExitApp(sender, closeReason);
				m_showRetry = false;
				return false;
			}
			else
			{
				ret = true;
			}
			m_showRetry = false;
			return ret;

		}

		/// <summary>
		/// Opens the sync report folder in Explorer only when preferences exist and the folder is
		/// present; otherwise nothing happens. Argument and invalid-operation errors from starting
		/// the process are logged, not shown.
		/// </summary>
		private void OnOpenReports(object sender, EventArgs e)
		{
			UserPreferences userPreferences;

			userPreferences = GetUserPreferences();

			if (userPreferences == null)
				return;

            if (userPreferences.General != null && Lanvivio.Common.Utilities.LongPaths.Directory.Exists(userPreferences.General.SynchReportPath))
			{
				try
				{
					System.Diagnostics.Process.Start("explorer.exe", userPreferences.General.SynchReportPath);
				}
				catch (ArgumentException exc)
				{
					ILCException.HandleException(exc, Lanvivio.Common.Utilities.LogMessageType.ERROR);
					return;
				}
				catch (InvalidOperationException exc)
				{
					ILCException.HandleException(exc, Lanvivio.Common.Utilities.LogMessageType.ERROR);
					return;
				}
			}
		}

		/// <summary>
		/// An empty SelectedPubEventArgs carries no publication selection to the download wizard.
		/// </summary>
		private void OnOpenDW(object sender, EventArgs e)
		{
			CommonData.Instance().RaiseShowDownloadWizard(sender, new SelectedPubEventArgs());
		}

		private void OnOpenPrintWizard(object sender, EventArgs e)
		{
			// As with the download wizard, no selection is passed.
			CommonData.Instance().RaisePrintWizard(sender, new SelectedPubEventArgs());
		}
        /// <summary>
        /// Clears IsSecondTime, then forwards the same closing args, so a listener that sets
        /// e.Cancel stops the close for the caller too.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", MessageId = "0#", Justification = "This is eztext2 fixed code")]
		private static void m_view_ExitApplication(object sender, FormClosingEventArgs e)
		{
			CommonData.Instance().IsSecondTime = false;
			CommonData.Instance().RaiseExitApp(sender, e);
		}
		private void m_view_ShowWSBClient(object sender, EventArgs e)
		{
			CommonData.Instance().RaiseShowWSBClient(sender, e);
		}
		private void OnShowPreferences(object sender, EventArgs e)
		{
			CommonData.Instance().RaiseShowPreferences(sender, e);
		}
		private void m_view_LogIn(object sender, EventArgs e)
		{
			CommonData.Instance().RaiseReconnect(sender, e);
		}
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers", MessageId = "0#", Justification = "This is eztext2 external page system tray event handler")]
		private void m_view_LogOut(object sender, EventArgs e)
		{
			// Records a tray logout click through the controller's user, clears IsSecondTime, then
			// asks the application to exit with UserClosing as the reason.
			AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Clicked, new Dictionary<string,object>{ { "Action", "System Tray" }, {"Feature", "Logout"}});
			CommonData.Instance().IsSecondTime = false;
			CommonData.Instance().RaiseExitApp(sender, new FormClosingEventArgs(CloseReason.UserClosing, false));
		}

		private void OnSendErrorLog(object sender, EventArgs e)
		{
			try
			{
				var logFilesFullPath = CommonUtilities.GetPlatformLogFilesFolder();
				if (!string.IsNullOrEmpty(logFilesFullPath) && Lanvivio.Common.Utilities.LongPaths.Directory.Exists(logFilesFullPath))
				{
					// The subject is filled with the OS version, all framework versions, and the
					// product name followed by the running assembly version.
					var subject = string.Format(Lanvivio.Client.SystemTray.Properties.Resources.MV_SupportInfo, Environment.OSVersion, CommonUtilities.GetAllFrameWorkVersions(), string.Format("{0} {1}", ILResources.ILWorkspaceBuilder, CommonUtilities.GetexecutedAssemblyVersion())); //should be "ILWorkspaceBuilder, version x"
					CommonUtilities.ShowSendLogFilesPopup(logFilesFullPath, ILResources.ILWorkspaceBuilder, subject);
				}
				else
				{
					MessageBox.Show(Lanvivio.Client.SystemTray.Properties.Resources.LogFileSendError);
				}
			}
			catch (Exception)
			{
				// Any failure while collecting or sending logs shows the same error text as a
				// missing log folder.
				MessageBox.Show(Lanvivio.Client.SystemTray.Properties.Resources.LogFileSendError);
			}
		}
    }
}
