/*
 * Presents the user management option. It loads users from the UserManagement config option into
 * the view. When the view raises a validate or remove event, it checks credentials through
 * PlatformSetup and then adds, updates or removes the stored user. Validation starts the platform
 * through the main presenter, repeats while a login override is accepted, records the DMS role and
 * deal group on the stored user, and stops the platform at the end. After each change it reloads
 * the user list from the option and shows it again.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    using Lanvivio.Common.BusinessObject;
	using GARRORIX.AdminSettings.Platform.Interfaces;
	using GARRORIX.AdminSettings.Platform.ObjectImplementation;
	using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
	using Lanvivio.Common.ILResources;
	using Lanvivio.ConfigManagerUI.Interfaces;
	using Lanvivio.ConfigManagerUI.Properties;

	public class UserManagementPresenter : BaseConfigPresenter
	{
		#region Constructors

		/// <summary>
		/// The UserManagement option is fetched first because the initial ShowData and the
		/// ErrorCode reset both read it. The validate and remove handlers are attached last, after
		/// the initial list is shown.
		/// </summary>
		public UserManagementPresenter(IUserManagementOptionView view, MainOptionsPresenter mainPresenter)
			: base(view, mainPresenter)
		{
			m_configOption = this.m_mainOptPresenter.GetConfigOption(typeof(UserManagement));
			view.ViewTitle = mainPresenter.MainViewTitle;             
			(this.m_view as IUserManagementOptionView).ShowData(this.getUserList((this.m_configOption as IUserManagement).GetUserDetails()) as ICollection<ManageUser>);
			((IUserManagement)m_configOption).ErrorCode = string.Empty;

			(this.m_view as IUserManagementOptionView).ValidateUser += OnValidateUser;
			(this.m_view as IUserManagementOptionView).RemoveUser += OnRemoveUser;
		}

		#endregion

		/// <summary>
		/// The current DMS admin user ID. OnValidateUser compares against it to decide whether the
		/// admin checkbox is enabled; when it is null or empty, any user may take the role.
		/// </summary>
		public string SelectedDMSAdminUser { get; set; } 

		/// <summary>
		/// Validates a new or existing user from the view's event and reports back through e.
		/// Cancel, LoginFail, LoginError and RoleValidationError tell the caller what happened. A
		/// null user does nothing. On success the user is added when e.ExistingUser is false and
		/// updated otherwise.
		/// </summary>
		private void OnValidateUser(object sender, ValidateUserEventArgs e)
		{
			ManageUser user = e.User;
			if (user == null)
			{
				return;
			}

			// Example: with SelectedDMSAdminUser "a" and user "b" whose DMSAdminCheckedPresent is
			// false, the box is disabled. For user "a", or when no admin is selected, it is
			// enabled. The ID match is case-sensitive.
			bool dmsChecked = user.DMSAdminCheckedPresent;
			// enable the dms admin check box if dms admin is currently checked, there is no current dms admin user,
			// or this user is the current dms admin user.
			bool enableDmsCheckBox = dmsChecked || string.IsNullOrEmpty(this.SelectedDMSAdminUser) || user.UserID.Equals(this.SelectedDMSAdminUser);

			string userAction = string.Empty;

			ILCLogging.HandleLogging("OnValidateUser:User=" + user.UserID + "dmsChecked=" + dmsChecked.ToString() + "enableDmsCheckBox="+enableDmsCheckBox.ToString(), LogMessageType.Debug);

			// Blocks on the view's form. The returned string is the password and userAction
			// receives the button choice. Trimming makes whitespace-only input count as empty
			// below.
			string pwd = (this.m_view as IUserManagementOptionView)
				.ShowValidateUserForm(user, dmsChecked, enableDmsCheckBox, out userAction);
			pwd = pwd.Trim();

			// A cancel sets both Cancel and LoginFail and returns before the platform is started,
			// so no StopPlatform call is needed here.
			if (userAction == "Cancel")
			{
				// user clicked cancel button.
				e.Cancel = true;
				e.LoginFail = true;
				return;
			}

			// Client ID and secret users may leave the password blank. Anyone else gets the
			// bad-password error, with Cancel left false.
			if (!user.IsClientIdSecret && string.IsNullOrEmpty(pwd))
			{
				e.Cancel = false;
				e.LoginFail = true;
				e.LoginError = Resources.UMP_BadPassword;
				ILCLogging.HandleLogging("OnValidateUser-LoginError:" + e.LoginError, LogMessageType.Debug);
				return;
			}

			// The admin flag is taken from the view's checkbox after the form closes, not from
			// user.DMSAdminCheckedPresent.
			user.DMSAdminChecked = (this.m_view as IUserManagementOptionView).DMSAdminChecked;

			ILCLogging.HandleLogging("OnValidateUser-user.DMSAdminChecked:" + user.DMSAdminChecked.ToString(), LogMessageType.Debug);

			
			// The platform is started here and stopped after the retry loop. Every earlier return
			// happens before this call.
			m_mainOptPresenter.StartPlatform();

			// Validate user using platform
			var cred = new Credential {Email = user.UserID, Password = pwd};
			// Device-ID login adds a platform type and the machine's unique device ID to the
			// credential.
			if (CommonUtilities.UseDeviceIdForLogin())
			{
				cred.PlatformType = "MELTEVEL";
				cred.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
			}

			// The client ID and secret are copied only when the user is flagged for them and both
			// are non-empty. IsSSOUser mirrors that flag.
			if (user.IsClientIdSecret && !string.IsNullOrEmpty(user.ClientId) && !string.IsNullOrEmpty(user.ClientSecret))
			{
				ILCLogging.HandleLogging("OnValidateUser-user.IsClientIdSecret:" + user.IsClientIdSecret.ToString(), LogMessageType.Debug);

				cred.ClientId = user.ClientId;
				cred.ClientSecret = user.ClientSecret;
				cred.IsSSOUser = user.IsClientIdSecret;

				ILCLogging.HandleLogging("OnValidateUser-cred.IsSSOUser:" + cred.IsSSOUser.ToString(), LogMessageType.Debug);
			}

			// The proxy ID and password come from stored business configuration, not from the
			// view, and travel on the credential.
			string proxyId = BusinessConfiguration.GetProxySettingConfigValue("ProxyID");
			string proxyPwd = BusinessConfiguration.GetProxyPassword();

			cred.ProxyId = proxyId;
			cred.ProxyPassword = proxyPwd;

			ILCLogging.HandleLogging("OnValidateUser-proxyID:" + cred.ProxyId, LogMessageType.Debug);

			// The loop repeats only while the view accepts a login override. Accepting also sets
			// overRideLogin for the next GetNewTicket call.
			bool retryValidation = true;
			bool overRideLogin = false;
			// Set before any login so PlatformSetup sees the DMS admin choice.
			// CurrentUserDealGroupRole is read back after a successful login.
			PlatformSetup.FindUserDealGroupRole = user.DMSAdminChecked;
			while (retryValidation)
			{
				retryValidation = false;
				string errorCode = string.Empty;
				// Password users get a ticket, with the override flag on retries. Client ID and
				// secret users go through ValidateClientIdSecret, which takes no override.
				if (!user.IsClientIdSecret)
				{
					errorCode = PlatformSetup.GetNewTicket(cred, overRideLogin);
				}
				else
				{
                    errorCode = PlatformSetup.ValidateClientIdSecret(cred);
				}

				// An empty error code means the login succeeded.
				if (string.IsNullOrEmpty(errorCode))
				{
					DateTime now = DateTime.Now;

					// Copies the ticket that the platform call placed on the credential onto the
					// user.
					user.Ticket = cred.Ticket;

					if (m_configOption != null)
					{
						// check if the user has dms admin role if they want to set the dms admin flag.
						PlatformSetup.UserDealGroupRole userDealGroupRole = PlatformSetup.CurrentUserDealGroupRole;

						// A requested admin flag survives only if the role equals ADMIN, ignoring
						// case. Otherwise RoleValidationError is set and the flag is cleared, but
						// the user is still saved. Example: role "admin" passes, while an empty
						// role or "USER" fails.
						if (user.DMSAdminChecked)
						{
							if (string.IsNullOrEmpty(userDealGroupRole.Role)
								|| !userDealGroupRole.Role.Equals("ADMIN", StringComparison.OrdinalIgnoreCase))
							{
								// this user does not have DMS admin role.
								e.RoleValidationError = Resources.VUF_DMS_Admin_ValidationFailed;
								
								user.DMSAdminChecked = false;
							}
						}

						// The stored record takes the role and deal group whether or not the admin
						// flag is set. The last reset time falls back to now when the credential
						// has none.
						CSAUser csaUser = user.GetCSAUser();
						csaUser.DMSRole = userDealGroupRole.Role;
						csaUser.DealGroupID = userDealGroupRole.DealGroupId;
						// add clientId Secret flag to csaUser.
						csaUser.IsClientIdSecretUser = user.IsClientIdSecret;
						csaUser.LastResetDateTime = cred.LastPasswordResetDateTime.HasValue ? cred.LastPasswordResetDateTime.Value : now;

						// e.ExistingUser decides between an update and an add.
						if (!e.ExistingUser)
						{
							(m_configOption as IUserManagement).AddUser(csaUser);
						}
						else
						{
							(m_configOption as IUserManagement).UpdateUserDetails(csaUser);
						}

						// Reloads from the option rather than patching the view, so the view shows
						// what was actually stored.
						ICollection<ManageUser> userList = getUserList((m_configOption as IUserManagement).GetUserDetails());
						(m_view as IUserManagementOptionView).ShowData(userList);
					}
				}
				else if (errorCode == ILResources.GetString ("IL_3_001_005")) 
				{
					// For this error code the view is asked to override the login. Accepting
					// retries with overRideLogin true; declining sets Cancel and ends the loop.
					if ((this.m_view as IUserManagementOptionView).OverrideLogin(errorCode))
					{
						retryValidation = true;
						overRideLogin = true;
					}
					else
					{
						// This means that user has cancelled override request
						e.Cancel = true;
					}
				}
				else
				{
					// Any other error is passed back as LoginError with LoginFail set, and there
					// is no retry.
					e.LoginError = errorCode;
					e.LoginFail = true;
				}
			}

			// Reached after every path through the loop, including failure and a declined
			// override.
			m_mainOptPresenter.StopPlatform();
		}
     


		/// <summary>
		/// Removes the stored user by user ID and redisplays the list. A null event or null user is
		/// ignored.
		/// </summary>
		private void OnRemoveUser(object sender, ValidateUserEventArgs e)
		{
			if (e != null && e.User != null)
			{
				(this.m_configOption as IUserManagement).RemoveUser(e.User.UserID);
				var userList = getUserList((m_configOption as IUserManagement).GetUserDetails());
				(this.m_view as IUserManagementOptionView).ShowData(userList);
			}
		}

		/// <summary>
		/// Wraps each CSAUser in a ManageUser, skipping entries whose UserId is null or empty. Null
		/// or empty input yields an empty list, never null. Example: three users where one has an
		/// empty ID give two entries.
		/// </summary>
		private ICollection<ManageUser> getUserList(ICollection<CSAUser> userList)
		{
			ICollection<ManageUser> newUserList = new List<ManageUser>();
			if (userList != null && userList.Count > 0)
			{
				foreach (CSAUser user in userList)
				{
					if (string.IsNullOrEmpty(user.UserId))
					{
						continue;
					}

					newUserList.Add(new ManageUser(user));
				}
			}

			return newUserList;
		}
	}
}
