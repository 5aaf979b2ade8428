using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation
{
    /// <summary>
    /// Class Auth Users.
    /// </summary>
    [Serializable]
    public class CSAUser
    {   /// <summary>
        /// Initializes a new instance of the <see cref="CSAUser"/> class.
        /// </summary>
        public CSAUser() { }

        /// <summary>
        /// This constructor leaves Password null and the boolean flags false, while the
        /// parameterless one leaves every string null, including DMSRole and DealGroupID.
        /// </summary>
        public CSAUser(string userID, string ticket, string clientId, string clientSecret, DateTime lastUpdate, DateTime lastReset)
        {
            this.UserId = userID;
            this.Ticket = ticket;
            this.ClientId = clientId;
            this.ClientSecret = clientSecret;
            this.LastUpdatedDateTime = lastUpdate;
            this.LastResetDateTime = lastReset;
            // Role and group start as empty strings rather than null, so code reading them from a
            // user built here always gets a non-null value until reassigned.
            this.DMSRole = string.Empty;
            this.DealGroupID = string.Empty;
        }

        /// <summary>
        /// UserId property
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Ticket property
        /// </summary>
        public string Ticket { get; set; }

        /// <summary>
        /// Client Id Property
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Client Secret Property
        /// </summary>
        public string ClientSecret { get; set; }

        /// <summary>
        /// DMS Role Property
        /// </summary>
        public string DMSRole { get; set; }

        /// <summary>
        /// DMS Admin Checkbox State
        /// </summary>
        public bool DMSAdminChecked { get; set; }

        /// <summary>
        /// Deal Group ID Property
        /// </summary>
        public string DealGroupID { get; set; }

        /// <summary>
        /// LastUpdatedDateTime porperty.
        /// </summary>
        public DateTime LastUpdatedDateTime { get; set; }

        /// <summary>
        /// updated date to validate with user last reset date time.
        /// </summary>
        public DateTime LastResetDateTime { get; set; }


        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Neither constructor sets these flags, so they stay false until assigned.
        /// </summary>
        public bool IsClientIdSecretUser { get; set; }
        public bool IsEncryptSuccess { get; set; }
    }
}
