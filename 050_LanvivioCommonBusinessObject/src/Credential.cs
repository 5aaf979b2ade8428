using System;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// This class store the requier data for user authentication,
    /// It stores Email-Password combination, which can be used for new password set as well.
    /// </summary>

    [Serializable]
    public class Credential
    {
        private string email;

        private string password;

        private string newPassword;

        private bool updatePassword;

        private string ticket;

        private bool rememberMe;

        private DateTime? lastPasswordResetDateTime;

        /// <summary>
        /// The proxy, domain and fingerprint fields start as empty strings, while email, password,
        /// new password and ticket start as null.
        /// </summary>
        private string proxyId = string.Empty;

        private string proxyPassword = string.Empty;

        private string domainName = string.Empty;

        private string digitalFingerPrint = string.Empty;

        //generic Properties

        /// <summary>
        /// Email property store the Email which user will enter to log on
        /// </summary>
        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }
        /// <summary>
        /// Password property store the Password which user will enter to log on
        /// </summary>
        public string Password
        {
            get{ return this.password; }
            set { this.password = value; }
        }
        /// <summary>
        /// NewPassword property store the new Password set by the user if he is not satisfied with
        /// the default password provided by ILC
        /// </summary>
        public string NewPassword
        {
            get{ return this.newPassword; }
            set{ this.newPassword = value; }
        }

        /// <summary>
        /// UpdatePassword property is mentioned to prevent unnecessary dll calls, if user is not 
        /// changing password there is no point calling update password method
        /// </summary>
        public bool UpdatePassword
        {
            // Callers can use this flag to skip the password update call when it is false.
            get{ return this.updatePassword; }
            set{ this.updatePassword = value; }
        }
        /// <summary>
        /// In case user has forgotten the password, ILC will mail him ticket to reset the password 
        /// that is stored in the ticket property
        /// </summary>
        public string Ticket
        {
            get{ return this.ticket; }
            set{ this.ticket = value; }
        }
        /// <summary>
        /// In future if we enable the apps to in-place update themselves, then we can make the user
        /// remember the password ourselves, 
        /// </summary>
        public bool RememberMe
        {
            get{ return this.rememberMe; }
            set{ this.rememberMe = value; }
        }
        
        /// <summary>
        /// For future use when we can filter the returned values from Proxy password is required
        /// </summary>
        public string ProxyId
        {
            get{ return this.proxyId; }
            set{ this.proxyId = value; }
        }
        /// <summary>
        /// For future use when we can filter the returned values from Proxy password is required
        /// </summary>
        public string ProxyPassword
        {
            get{ return this.proxyPassword; }
            set{ this.proxyPassword = value; }
        }
        /// <summary>
        /// For future use when we can filter the returned values from Proxy password is required
        /// </summary>
        public string DomainName
        {
            get{ return this.domainName; }
            set{ this.domainName = value; }
        }
        /// <summary>
        /// For future use to identify user using digital finger print along with password.
        /// </summary>
        public string DigitalFingerPrint
        {
            get{ return this.digitalFingerPrint; }
            set{ this.digitalFingerPrint = value; }
        }

        /// <summary>
        /// provides the Last Password Reset Date Time
        /// </summary>
        public DateTime? LastPasswordResetDateTime
        {
            // Null means no reset time is known.
            get{ return this.lastPasswordResetDateTime; }
            set{ this.lastPasswordResetDateTime = value; }
        }

        /// <summary>
        /// OpenToken property set only for SSO Users 
        /// </summary>

        public string OpenToken
        {
            get;
            set;
        }

        /// <summary>
        /// IsSSOUser property set only for SSO Users 
        /// </summary>
        public bool IsSSOUser
        {
            get;
            set;
        }

        /// <summary>
        /// Issuer value for SSO users
        /// </summary>
        public string Issuer
        {
            get;
            set;
        }

        /// <summary>
        /// Certificate File Content
        /// </summary>
        public byte[] CertificateFileContent
        {
            get;
            set;
        }

        /// <summary>
        /// Certificate Password
        /// </summary>
        public string CertificatePassword
        {
            get;
            set;
        }


        /// <summary>
        /// Attribute which defines the type of platform
        /// </summary>
        public string PlatformType
        {
            get;
            set;
        }

        /// <summary>
        /// Attribute which defines the Unique device Id for Mobile platform
        /// </summary>
        public string UniqueDeviceId
        {
            get;
            set;
        }

        /// <summary>
        /// Mobile v3 OAuth2 support - to authenticate every call
        /// </summary>
        public string ClientId
        {
            get;
            set;
        }

        /// <summary>
        /// Mobile v3 OAuth2 support - to authenticate every call
        /// </summary>
        public string ClientSecret
        {
            get;
            set;
        }
    }
}
