/*
 * Holds four independent flags that select when notification e-mails are sent: on job initiation,
 * on error, on success and always. The setters are plain stores and nothing ties the flags
 * together, so setting Always does not change the other three.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common.Utilities;
using System;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class EmailNotificationOptions : IEmailNotification, IConfigOption
    {

        #region Constructors
        public EmailNotificationOptions()
        {
            // OnError is the only flag switched on for a new instance; OnJobInitiation, OnSuccess
            // and Always stay at false until set.
            this.onError = true;
        }
        #endregion Constructors

        #region Private Events

        private bool onJobInitiation;

        private bool onError;

        private bool onSuccess;

        private bool always;

        #endregion Private Events

        #region Public Properties
        /// <summary>
        /// Is process on Job Initiation
        /// </summary>
        public bool OnJobInitiation
        {
            set
            {
                this.onJobInitiation = value;
            }
            get { return this.onJobInitiation; }
        }

        /// <summary>
        /// Is Run On Error
        /// </summary>
        public bool OnError
        {
            set
            {
                this.onError = value;
            }
            get { return this.onError; }
        }

        /// <summary>
        /// Is Run On Success
        /// </summary>
        public bool OnSuccess
        {
            set
            {
                this.onSuccess = value;
            }
            get { return this.onSuccess; }
        }

        /// <summary>
        /// Is Run Always
        /// </summary>
        public bool Always
        {
            set
            {
                this.always = value;
            }
            get { return this.always; }
        }

        #endregion Public Properties

    }
}
