/*
 * Holds SMTP server, port, sender address and login credentials, plus error strings for the sender
 * and credential checks. SendFrom and UserId reject a non-empty value that fails
 * Common.ValidEmail: the setter records a resource message and returns without storing, so the
 * previous value stays in place. An empty or null value is accepted and clears that error to an
 * empty string.
 */
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class EmailSetupOptions : IEmailSetupOptions, IConfigOption 
    {

        private string smtpServer;

        public string SmtpServer
        {
            set
            {
                this.smtpServer = value;
            }
            get { return this.smtpServer; }
        }

        /// <summary>
        /// No default is assigned, so the port reads 0 until set.
        /// </summary>
        private int smtpPort;

        public int SmtpPort
        {
            set
            {
                this.smtpPort = value;
            }
            get { return this.smtpPort; }
        }

        private string sendFrom;

        private string userId;

        private string userPassword;

        #region Error Events

        private string emailFromErrorCd;

        /// <summary>
        /// Written only by the UserId setter; UserPassword never sets it.
        /// </summary>
        private string emailCredErrorCd;

        #endregion Error Events

        /// <summary>
        /// Error code for the SendFromEmailErrorCd.
        /// </summary>
        public string EmailFromErrorCd
        {
            set { this.emailFromErrorCd = value; }
            get { return this.emailFromErrorCd; }
        }

        /// <summary>
        /// Error code for Email Credentials.
        /// </summary>
        public string EmailCredErrorCd
        {
            set { this.emailCredErrorCd = value; }
            get { return this.emailCredErrorCd; }
        }

        /// <summary>
        /// From email address
        /// </summary>
        public string SendFrom
        {
            set
            {
                // Null or empty passes straight through, so the sender can be cleared; only a
                // non-empty address goes through the format check.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Common.ValidEmail(value))
                    {
                        this.emailFromErrorCd = Properties.Resources.GARRORIX_FromEMailInvalid;
                        return;
                    }
                }

                this.sendFrom = value;
                this.emailFromErrorCd = string.Empty;
            }
            get
            {
                return this.sendFrom;
            }
        }
        public string UserId
        {
            set
            {
                // Same rule as SendFrom: an invalid non-empty user id keeps the old value and sets
                // the credential error.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!Common.ValidEmail(value))
                    {
                        this.emailCredErrorCd = Properties.Resources.GARRORIX_CredEMailInvalid;
                        return;
                    }
                }

                this.userId = value;
                this.emailCredErrorCd = string.Empty;
            }
            get
            {
                return this.userId;
            }
        }

        public string UserPassword
        {
            set
            {
                // Stored as given, with no check and no effect on EmailCredErrorCd.
                this.userPassword = value;
            }
            get
            {
                return this.userPassword;
            }
        }
    }
}
