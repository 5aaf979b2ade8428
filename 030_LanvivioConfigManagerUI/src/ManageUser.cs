/*
 * Holds one user entry for the configuration screens and converts it to and from a CSAUser. The
 * CSAUser constructor copies the identity, role, client credential and timestamp fields in, and
 * GetCSAUser builds a new CSAUser from those same fields. ToString builds the list text from the
 * user ID. It appends suffixes chosen by the two computed flags, using display labels that are
 * static and so shared by every instance.
 */
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using System;

namespace Lanvivio.ConfigManagerUI
{
    public class ManageUser
    {
        /// <summary>
        /// Static, so one label serves all users. ToString replaces a null or empty value with its
        /// default text, so assigning it before display changes the suffix for every entry.
        /// </summary>
        public static string DMSRoleDisplay;
        /// <summary>
        /// Has no default. While it is null the client-id suffix is " | " with nothing after it,
        /// because concatenating null adds an empty string.
        /// </summary>
        public static string ClientIdSecretDisplay;

        public ManageUser()
        {
        }

        public ManageUser(string userID)
        {
            UserID = userID;
        }

        public ManageUser(CSAUser user)
        {
            DMSAdminChecked = user.DMSAdminChecked;
            DMSRole = user.DMSRole;
            IsClientIdSecret = user.IsClientIdSecretUser;
            LastReset = user.LastResetDateTime;
            LastUpdate = user.LastUpdatedDateTime;
            Ticket = user.Ticket;
            UserID = user.UserId;
            ClientId = user.ClientId;
            ClientSecret = user.ClientSecret;
        }

        /// <summary>
        /// Returns a new object on each call, so later edits to the returned CSAUser do not flow
        /// back into this instance.
        /// </summary>
        public CSAUser GetCSAUser()
        {
            return new CSAUser
            {
                DMSAdminChecked = DMSAdminChecked,
                DMSRole = DMSRole,
                IsClientIdSecretUser = IsClientIdSecret,
                LastResetDateTime = LastReset,
                LastUpdatedDateTime = LastUpdate,
                Ticket = Ticket,
                UserId = UserID,
                ClientId = ClientId,
                ClientSecret = ClientSecret                
            };
        }

        public string UserID { get; set; }
        public string Ticket { get; set; }

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }

        public DateTime LastUpdate { get; set; }
        public DateTime LastReset { get; set; }

        public string DMSRole { get; set; }
        public bool DMSAdminChecked { get; set; }
        /// <summary>
        /// True only when the role is "admin" in any letter case and the admin box is also checked.
        /// For example, role "Admin" with DMSAdminChecked true gives true, while role "user" with
        /// it checked gives false.
        /// </summary>
        public bool DMSAdminCheckedPresent
        {
            get 
            { 
                return (!string.IsNullOrEmpty(DMSRole) && DMSRole.Equals("admin", StringComparison.OrdinalIgnoreCase) && DMSAdminChecked); 
            }
        }

        public string Issuer { get; set; }
        public string CertificateInUse { get; set; }
        public byte[] CertificateContent { get; set; }
        public string CertificatePassword { get; set; }

        public bool IsClientIdSecret { get; set; }
        public bool IsClientIdSecretPresent
        {
            get
            {
                return (IsClientIdSecret);
            }
        }

        /// <summary>
        /// Example: UserID "u1", role "admin", DMSAdminChecked true and IsClientIdSecret true gives
        /// "u1 | dms admin user | " followed by ClientIdSecretDisplay. Calling this writes the
        /// static default into DMSRoleDisplay as a side effect.
        /// </summary>
        public override string ToString()
        {
            string displayText = UserID;

            if (string.IsNullOrEmpty(DMSRoleDisplay)) 
            {
                DMSRoleDisplay = "dms admin user";
            }
            if (DMSAdminCheckedPresent)
            {
                displayText += " | " + DMSRoleDisplay;
            }
            
            if (IsClientIdSecretPresent)
            {
                displayText += " | " + ClientIdSecretDisplay;
            }

            return displayText;
        }
    }
}
