/*
 * Connects a user-management page to the stored user list. It fills the view on construction, then
 * handles the view's validate and remove requests. Validation prompts for a password and builds a
 * credential. It logs in between the main presenter's StartPlatform and StopPlatform calls, and on
 * success saves the user with role and reset date and redisplays the list. One specific login
 * reply lets the user confirm a forced retry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;

using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;

using Lanvivio.ConfigManagerUI.Interfaces;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class UserManagementPresenter : BaseConfigPresenter
    {
        #region CCTOR
        /// <summary>
        /// The list is shown and the error code cleared before the handlers are attached, so no
        /// validate or remove work runs during construction.
        /// </summary>
        public UserManagementPresenter(IUserManagementOptionView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(UserManagement));
            view.ViewTitle = mainPresenter.MainViewTitle;

            ((IUserManagementOptionView)m_view).ShowData(getUserList(((IUserManagement)m_configOption).GetUserDetails()));
            ((IUserManagement)m_configOption).ErrorCode = string.Empty;
            

            ((IUserManagementOptionView)m_view).ValidateUser += new EventHandler<ValidateUserEventArgs>(OnValidateUser);
            ((IUserManagementOptionView)m_view).RemoveUser += new EventHandler<ValidateUserEventArgs>(OnRemoveUser); 

        }
        #endregion

        #region Properties
        public string SelectedDMSAdminUser { get; set; }
        #endregion

        #region Private Methods
        private void OnValidateUser(object sender, ValidateUserEventArgs e)
        {
            ManageUser manageUser = e.User;

            // A null user ends the handler without touching the event args.
            if (manageUser == null) return;

            bool dmsChecked = manageUser.DMSAdminCheckedPresent;

            // Example: SelectedDMSAdminUser is "a@x" and the user being edited is "b@x", not yet
            // marked; all three terms are false, so the checkbox is disabled.
            bool enableDmsCheckBox = dmsChecked ||
                                    String.IsNullOrEmpty(SelectedDMSAdminUser) ||
                                    manageUser.UserID.Equals(SelectedDMSAdminUser);

            ILCLogging.HandleLogging("OnValidateUser:User=" + manageUser.UserID +
                "dmsChecked=" + dmsChecked.ToString() + "enableDmsCheckBox=" + enableDmsCheckBox.ToString(),
                LogMessageType.DEBUG, LogMessagePriority.Low);

            string password;
            string userAction;
            password = ((IUserManagementOptionView)m_view).ShowValidateUserForm(manageUser, dmsChecked, enableDmsCheckBox, out userAction);
            password = password.Trim();
            // Cancel sets both Cancel and LoginFail; an empty trimmed password for a non-client-ID
            // user sets LoginFail with Cancel false, so the caller can tell the two cases apart.
            if (userAction == "Cancel")
            {
                e.Cancel = true;
                e.LoginFail = true;
                return;
            }
            else if (!manageUser.IsClientIdSecret && string.IsNullOrEmpty(password))
            {
                e.Cancel = false;
                e.LoginFail = true;
                e.LoginError = Resources.UMP_BadPassword;
                ILCLogging.HandleLogging("OnValidateUser-LoginError:" + e.LoginError,
                    LogMessageType.DEBUG, LogMessagePriority.Low);
                return;
            }

            // Read only after both early returns, so a cancelled or rejected form leaves the
            // user's flag unchanged.
            manageUser.DMSAdminChecked = ((IUserManagementOptionView)m_view).DMSAdminChecked;

            ILCLogging.HandleLogging("OnValidateUser-user.DMSAdminChecked:" + manageUser.DMSAdminChecked.ToString(),
                LogMessageType.DEBUG, LogMessagePriority.Low);

            // The early returns come before this call, so they need no matching StopPlatform.
            m_mainOptPresenter.StartPlatform();

            //set up cred with password
            Credential cred = new Credential();
            cred.Email = manageUser.UserID;
            cred.Password = password;

            // With device-ID login on, the credential also carries a fixed platform type and the
            // value from GetUniqueDeviceId.
            if (CommonUtilities.UseDeviceIdForLogin())
            {
                cred.PlatformType = "MELTEVEL";
                cred.UniqueDeviceId = CommonUtilities.GetUniqueDeviceId();
            }

            // Client ID and secret are copied only when both are non-empty; otherwise the
            // credential keeps its defaults for these fields.
            if (manageUser.IsClientIdSecret && !String.IsNullOrEmpty(manageUser.ClientId) && !String.IsNullOrEmpty(manageUser.ClientSecret))
            {
                ILCLogging.HandleLogging("OnValidateUser-user.IsClientIdSecret:" + manageUser.IsClientIdSecret.ToString(),
                    LogMessageType.DEBUG, LogMessagePriority.Low);

                cred.ClientId = manageUser.ClientId;
                cred.ClientSecret = manageUser.ClientSecret;
                cred.IsSSOUser = manageUser.IsClientIdSecret;

                ILCLogging.HandleLogging("OnValidateUser-cred.IsSSOUser:" + cred.IsSSOUser.ToString(),
                    LogMessageType.DEBUG, LogMessagePriority.Low);
            }

            // Proxy credentials come from business configuration rather than from this page.
            string proxyID = BusinessConfiguration.GetProxySettingConfigValue("ProxyID");
            string proxyPwd = BusinessConfiguration.GetProxyPassword();

            cred.ProxyId = proxyID;
            cred.ProxyPassword = proxyPwd;

            ILCLogging.HandleLogging("OnValidateUser-proxyID:" + cred.ProxyId,
                LogMessageType.DEBUG, LogMessagePriority.Low);

            bool validationLoop = true;
            bool forceLogin = false;
            // Set once before the loop, so the first attempt and any forced retry use the same
            // value.
            PlatformSetup.FindUserDealGroupRole = manageUser.DMSAdminChecked;

            // Runs once unless the override branch re-arms it. A retry keeps the same credential
            // and only sets forceLogin, which only the ticket path passes on.
            while (validationLoop)
            {
                validationLoop = false;

                string returnStr = string.Empty;
                if (!manageUser.IsClientIdSecret)
                {
                    returnStr = PlatformSetup.GetNewTicket(cred, forceLogin);
                }
                else
                {
                    returnStr = PlatformSetup.ValidateClientIdSecret(cred);
                }                

                // An empty reply means the login succeeded.
                if (string.IsNullOrEmpty(returnStr))
                {
                    // Captured right after login and used as the reset date only when the
                    // credential has none.
                    DateTime now = DateTime.Now;
                    manageUser.Ticket = cred.Ticket;

                    if (m_configOption != null)
                    {
                        PlatformSetup.UserDealGroupRole role = PlatformSetup.CurrentUserDealGroupRole;

                        // Example: role "Admin" passes because the compare ignores case. An empty
                        // or other role sets RoleValidationError and clears the flag, but the user
                        // is still saved below.
                        if (true == manageUser.DMSAdminChecked)
                        {
                            if (String.IsNullOrEmpty(role.Role) ||
                                !role.Role.Equals("ADMIN", StringComparison.OrdinalIgnoreCase))
                            {
                                e.RoleValidationError = Resources.VUF_DMS_Admin_ValidationFailed;
                                manageUser.DMSAdminChecked = false;
                            }
                        }

                        CSAUser csaUser = manageUser.GetCSAUser();
                        csaUser.DMSRole = role.Role;
                        csaUser.DealGroupID = role.DealGroupId;
                        csaUser.IsClientIdSecretUser = manageUser.IsClientIdSecret;

                        //last reset date tiem was captured by the ticket
                        //if it is not available ( e.g. password  is set to never expire, 
                        //set it the validation date.
                        csaUser.LastResetDateTime = (cred.LastPasswordResetDateTime.HasValue) ?
                            cred.LastPasswordResetDateTime.Value : now;

                        // ExistingUser from the event args chooses between adding a new entry and
                        // updating the stored one.
                        if (!e.ExistingUser)
                        {
                            ((IUserManagement)m_configOption).AddUser(csaUser);
                        }
                        else
                        {
                            ((IUserManagement)m_configOption).UpdateUserDetails(csaUser);
                        }

                        // Rebuilt from stored details after the write, so the view shows what was
                        // saved.
                        ICollection<ManageUser>  users = getUserList(((IUserManagement)m_configOption).GetUserDetails());
                        ((IUserManagementOptionView)m_view).ShowData(users);
                    }
                }
                else if (returnStr == Lanvivio.Common.ILResources.ILResources.GetString("IL_3_001_005"))
                {
                    // Confirming retries with forceLogin set; declining sets Cancel and leaves
                    // LoginFail untouched.
                    if (((IUserManagementOptionView)m_view).OverrideLogin(returnStr))
                    {
                        validationLoop = true;
                        forceLogin = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else 
                {
                    // Any other reply goes back to the view as the login error.
                    e.LoginError = returnStr;
                    e.LoginFail = true;
                }
            }
            // Runs once after the loop ends, whichever branch was taken.
            m_mainOptPresenter.StopPlatform();
       }

        private void OnRemoveUser(object sender, ValidateUserEventArgs e)
        {
            // Null args or a null user are ignored; otherwise removal is by UserID and the list is
            // redisplayed.
            if ((e != null) && (e.User != null))
            {
                ((IUserManagement)m_configOption).RemoveUser(e.User.UserID);
                ((IUserManagementOptionView)m_view).ShowData(getUserList(((IUserManagement)m_configOption).GetUserDetails()));
            }
        }

        /// <summary>
        /// Returns a new list, empty for null or empty input, and drops entries with a null or
        /// empty UserId. Example: three stored users, one without an ID, give two rows.
        /// </summary>
        private ICollection<ManageUser> getUserList(ICollection<CSAUser> userList)
        {
            ICollection<ManageUser> retList = new List<ManageUser>();
            if ((userList != null) && (userList.Count > 0))
            {
                foreach (CSAUser user in userList)
                {
                    if (!string.IsNullOrEmpty(user.UserId))
                    {
                        retList.Add(new ManageUser(user));
                    }
                }
            }
            return retList;
        }
        #endregion
    }
}
