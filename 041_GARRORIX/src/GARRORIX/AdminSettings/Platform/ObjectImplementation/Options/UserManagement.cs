/*
 * Keeps an in-memory list of users with their authentication tokens, supporting add, find, update
 * and remove, plus encrypting, decrypting and blanking those tokens in place. A user's
 * IsClientIdSecretUser flag selects which tokens apply: a ticket, or a client id and secret.
 * EncryptAuthTokens records per user whether encryption happened, and DecryptAuthTokens only
 * processes users with that flag set, so decryption depends on the flags left by the last
 * encryption pass. Lookups report failure through ErrorCode or a false or null return.
 */
using System;
using System.Collections.Generic;
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// User management
    /// </summary>
    [Serializable]
    public class UserManagement : Interfaces.IUserManagement, Interfaces.IConfigOption
    {        
        /// <summary>
        /// Set by GetUserDetails and AddUser but never cleared by them, so it can still hold a
        /// message from an earlier call.
        /// </summary>
        string errorCode;
        List<CSAUser> userDetails;

        public UserManagement()
        {
            this.userDetails = new List<CSAUser>();
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
        /// <summary>
        /// Returns a copy of the list as an array; an empty list still returns an empty array and
        /// only sets the no-user message.
        /// </summary>
        public CSAUser[] GetUserDetails()
        {
            if (userDetails.Count == 0)
            {
                errorCode = Properties.Resources.GARRORIX_UserMngmtNoUser;
            }
            return userDetails.ToArray();
        }
        /// <summary>
        /// Matches UserId ignoring case and returns the first hit, or null.
        /// </summary>
        public CSAUser GetUserByID(string userId)
        {
            foreach (CSAUser objUserDetail in userDetails)
            {
                if (string.Compare(objUserDetail.UserId, userId, true) == 0)
                {
                    return objUserDetail;
                }
            }
            return null;
        }

        /// <summary>
        /// Get client id and secret associated with the userid.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<string> GetClientIdSecret(string userId)
        {
            // Holds the client id then the secret of every user matching case-insensitively,
            // skipping empty values; a matching user with no client id but secret S yields just
            // [S], so position alone does not tell which value is which.
            List<string> idSecret = new List<string>(); 
            if (userDetails != null && userDetails.Count > 0)
            {
                foreach (CSAUser objUserDetail in userDetails)
                {
                    if (string.Compare(objUserDetail.UserId, userId, true) == 0)
                    {
                        if (!string.IsNullOrEmpty(objUserDetail.ClientId))
                        {
                            idSecret.Add(objUserDetail.ClientId);
                        }
                        if (!string.IsNullOrEmpty(objUserDetail.ClientSecret))
                        {
                            idSecret.Add(objUserDetail.ClientSecret);
                        }
                    }
                }
            }
            return idSecret;
        }

        public bool AddUser(CSAUser user)
        {
            if (userDetails == null)
            {
                userDetails = new List<CSAUser>();
            }
            // The duplicate check uses ==, which is case-sensitive, unlike the lookups and
            // RemoveUser; on a duplicate the user is not added and ErrorCode is set.
            foreach (CSAUser objUserDetail in userDetails)
            {
                if (objUserDetail.UserId == user.UserId)
                {
                    errorCode = Properties.Resources.GARRORIX_UserMngmtUserExists;
                    return false;
                }
            }
            userDetails.Add(user);
            return true;
        }
        public bool RemoveUser(string userId)
        {
            foreach (CSAUser objUserDetail in userDetails)
            {
                if (string.Compare(objUserDetail.UserId, userId, true) == 0) // case insensitive
                {
                    // Removing inside the foreach works only because the method returns at once,
                    // before the enumerator advances again.
                    userDetails.Remove(objUserDetail);
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// Encrypt  ticket/clientId/clientSecret
        /// </summary>
        public void EncryptAuthTokens()
        {
            if (userDetails != null)
            {
                foreach (CSAUser objUserDetail in userDetails)
                {
                    string encryptedTicket = string.Empty;
                    string encryptedClientId = string.Empty;
                    string encryptedClientSecret = string.Empty;
                    // Reset first so a user with nothing to encrypt ends the pass flagged false
                    // and is skipped by DecryptAuthTokens.
                    objUserDetail.IsEncryptSuccess = false;
                    bool success = false;
                    // Ticket users have only their ticket encrypted, client id/secret users only
                    // their id and secret; a failed call leaves the plain value in place.
                    if (!objUserDetail.IsClientIdSecretUser)
                    {
                        if (!string.IsNullOrEmpty(objUserDetail.Ticket))
                        {
                            success = Lanvivio.Common.Utilities.CommonUtilities.DPAPIEncryptValue(objUserDetail.Ticket, out encryptedTicket);
                            if (success)
                            {
                                objUserDetail.Ticket = encryptedTicket;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(objUserDetail.ClientId))
                        {
                            success = Lanvivio.Common.Utilities.CommonUtilities.DPAPIEncryptValue(objUserDetail.ClientId, out encryptedClientId);
                            if (success)
                            {
                                objUserDetail.ClientId = encryptedClientId;
                            }
                        }
                        if (!string.IsNullOrEmpty(objUserDetail.ClientSecret))
                        {
                            // success is overwritten here, so the flag reflects the secret's
                            // result: if the id fails and the secret succeeds, the user is still
                            // marked true.
                            success = Lanvivio.Common.Utilities.CommonUtilities.DPAPIEncryptValue(objUserDetail.ClientSecret, out encryptedClientSecret);
                            if (success)
                            {
                                objUserDetail.ClientSecret = encryptedClientSecret;
                            }
                        }
                    }
                    // Each call encrypts whatever the fields currently hold, so a second call
                    // without decrypting in between encrypts the first pass's output again.
                    objUserDetail.IsEncryptSuccess = success;
                }
            }
        }

        /// <summary>
        /// Blanks all three token fields for every user regardless of type, but leaves
        /// IsEncryptSuccess unchanged.
        /// </summary>
        public void ClearAuthTokens()
        {
            if (userDetails != null)
            {
                foreach (CSAUser objUserDetail in userDetails)
                {
                    objUserDetail.Ticket = string.Empty;
                    objUserDetail.ClientId = string.Empty;
                    objUserDetail.ClientSecret = string.Empty;
                }
            }
        }

        /// <summary>
        /// Decrypt  ticket/client/clientSecret
        /// </summary>
        public void DecryptAuthTokens()
        {
            if (userDetails != null)
            {
                foreach (CSAUser objUserDetail in userDetails)
                {
                    string unencryptedTicket = string.Empty;
                    string unencryptedClientId = string.Empty;
                    string unencryptedClientSecret = string.Empty;
                    // Users not flagged by the last EncryptAuthTokens pass are left as they are.
                    if (objUserDetail.IsEncryptSuccess)
                    {
                        if (!objUserDetail.IsClientIdSecretUser)
                        {
                            if (!string.IsNullOrEmpty(objUserDetail.Ticket))
                            {
                                Lanvivio.Common.Utilities.CommonUtilities.DPAPIDecryptValue(
                                objUserDetail.Ticket, out unencryptedTicket);
                                // The decrypt call's own result is not checked; a field is
                                // replaced only when the output is non-empty, so a failed decrypt
                                // keeps the stored text.
                                if (!string.IsNullOrEmpty(unencryptedTicket))
                                {
                                    objUserDetail.Ticket = unencryptedTicket;
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(objUserDetail.ClientId))
                            {
                                Lanvivio.Common.Utilities.CommonUtilities.DPAPIDecryptValue(
                                objUserDetail.ClientId, out unencryptedClientId);
                                if (!string.IsNullOrEmpty(unencryptedClientId))
                                {
                                    objUserDetail.ClientId = unencryptedClientId;
                                }
                            }
                            if (!string.IsNullOrEmpty(objUserDetail.ClientSecret))
                            {
                                Lanvivio.Common.Utilities.CommonUtilities.DPAPIDecryptValue(
                                objUserDetail.ClientSecret, out unencryptedClientSecret);
                                if (!string.IsNullOrEmpty(unencryptedClientSecret))
                                {
                                    objUserDetail.ClientSecret = unencryptedClientSecret;
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool UpdateUserDetails(CSAUser userDetail)
        {
            bool operationSuccess = false;
            foreach (CSAUser objUserDetail in userDetails)
            {
                // Matches UserId with ==, so case must match exactly; only the first match is
                // updated.
                if (objUserDetail.UserId == userDetail.UserId)
                {
                    // The incoming user's type decides which tokens are copied, and its
                    // IsClientIdSecretUser is then copied too, so an update can switch a user's
                    // type while the other type's tokens stay as they were.
                    if (!userDetail.IsClientIdSecretUser)
                    {
                        objUserDetail.Ticket = userDetail.Ticket;                        
                    }
                    else
                    {
                        objUserDetail.ClientId = userDetail.ClientId;
                        objUserDetail.ClientSecret = userDetail.ClientSecret;
                    }
                    objUserDetail.LastUpdatedDateTime = userDetail.LastUpdatedDateTime;
                    objUserDetail.LastResetDateTime = userDetail.LastResetDateTime;
                    objUserDetail.DMSRole = userDetail.DMSRole;
                    objUserDetail.DMSAdminChecked = userDetail.DMSAdminChecked;
                    objUserDetail.IsClientIdSecretUser = userDetail.IsClientIdSecretUser;
                    objUserDetail.DealGroupID = userDetail.DealGroupID;
                    operationSuccess = true;
                    break;
                }
            }
            return operationSuccess;
        }

        public string GetTicket(string userId)
        {
            // Returns the ticket as currently stored, which after EncryptAuthTokens is the
            // encrypted form; null only when no user matches.
            foreach (CSAUser objUserDetail in userDetails)
            {
                if (string.Compare(objUserDetail.UserId, userId, true) == 0) // case insensitive
                {
                    return objUserDetail.Ticket;
                }
            }
            return null;
        }
    }
}
