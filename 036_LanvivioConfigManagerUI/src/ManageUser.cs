/*
 * Holds one user's settings for the UI and converts them to and from the platform's CSAUser type.
 * The constructor that takes a CSAUser and GetCSAUser copy the same nine fields one by one, so
 * Issuer and the three certificate properties are not part of that round trip. ToString builds a
 * list label from the user id and two static display strings that every instance shares.
 * ManageUserEventArgs carries one ManageUser inside an event.
 */
using System;
using FrameworkCsa = GARRORIX.AdminSettings.Platform.ObjectImplementation.CSAUser;

namespace Lanvivio.ConfigManagerUI
{
	public class ManageUser
	{
		public ManageUser(){}
        /// <summary>
        /// Shared by all instances; the first time ToString finds it null or empty, it sets it to a
        /// default.
        /// </summary>
        public static string DMSRoleDisplay;
        /// <summary>
        /// Has no default; when it is null, concatenation adds only the separator, so a user "u1"
        /// with only the client id secret flag shows "u1 | ".
        /// </summary>
        public static string ClientIdSecretDisplay;

        public ManageUser(string userID)
		{
			UserID = userID;
		}
        public ManageUser(FrameworkCsa user)
        {
            this.DMSAdminChecked = user.DMSAdminChecked;
            this.DMSRole = user.DMSRole;
            this.IsClientIdSecret = user.IsClientIdSecretUser;
            this.LastReset = user.LastResetDateTime;
            this.LastUpdate = user.LastUpdatedDateTime;
            this.Ticket = user.Ticket;
            this.UserID = user.UserId;
            this.ClientId = user.ClientId;
            this.ClientSecret = user.ClientSecret;
        }
        public FrameworkCsa GetCSAUser()
        {
            return new FrameworkCsa()
            {
                DMSAdminChecked = this.DMSAdminChecked,
                DMSRole = this.DMSRole,
                IsClientIdSecretUser = this.IsClientIdSecret,
                LastResetDateTime = this.LastReset,
                LastUpdatedDateTime = this.LastUpdate,
                Ticket = this.Ticket,
                UserId = this.UserID,
                ClientId = this.ClientId,
                ClientSecret = this.ClientSecret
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

        public bool DMSAdminCheckedPresent
        {
            get
            {
                // True only when the role is ADMIN in any letter case and the checkbox is set:
                // "admin" with DMSAdminChecked true gives true, while "Admin2" or a null role
                // gives false.
                return !string.IsNullOrEmpty(this.DMSRole) && this.DMSRole.Equals("ADMIN", StringComparison.OrdinalIgnoreCase) && this.DMSAdminChecked;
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
                return IsClientIdSecret;
            }
        }

        public override string ToString()
		{
			string text = UserID;

            if (string.IsNullOrEmpty(DMSRoleDisplay)) DMSRoleDisplay = "dms admin user";
            // With the default role text, an admin user "u1" that is also a client id secret user
            // shows "u1 | dms admin user | " followed by ClientIdSecretDisplay.
            if (this.DMSAdminCheckedPresent) text += " | " + DMSRoleDisplay;
            if (this.IsClientIdSecretPresent) text += " | " + ClientIdSecretDisplay;

            return text;
		}
	}
	public class ManageUserEventArgs : EventArgs
	{
		private ManageUser m_user;

		public ManageUserEventArgs(){}

		public ManageUserEventArgs(ManageUser user)
		{
			m_user = user;
		}

		public ManageUser User
		{
			get { return m_user; }
			set { m_user = value; }
		}
	}
}
