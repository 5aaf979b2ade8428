/*
 * Keeps a collection of notification recipients and an error string for the last add.
 * AddEmailDetails checks the name, the address and duplicates before appending. It creates the
 * list when it is null, and it sets a resource message and returns false on the first failed
 * check. RemoveEmailDetails matches by exact address only and always returns true.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    [Serializable]
    public class NotificationEMailListOptions : INotificationEMailList, IConfigOption
    {
        private ICollection<EmailDetails> eMailList;

        public ICollection<EmailDetails> EMailList
        {
            set
            {
                this.eMailList = value;
            }
            get { return this.eMailList; }
        }

        private string eMailListErrorCd;

        /// <summary>
        /// Error code for Notification list e-mail adjustments.
        /// </summary>
        public string EMailListErrorCd
        {
            set { this.eMailListErrorCd = value; }
            get { return this.eMailListErrorCd; }
        }

        /// <summary>
        /// Add eMail to the exisitng list in the settings
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="email">EMail Address</param>
        /// <param name="passwordNotify">Is Notify Password</param>
        /// <returns>bool</returns>
        public bool AddEmailDetails(string name, string email, bool passwordNotify)
        {
            // Reset so a message from an earlier call does not remain after this one.
            this.eMailListErrorCd = null;
            if (string.IsNullOrEmpty(name) 
                || string.IsNullOrEmpty(email))
            {
                this.eMailListErrorCd = Properties.Resources.GARRORIX_EmailDetailsEmpty;
                return false;
            }

            if (!Common.ValidEmail(email))
            {
                this.eMailListErrorCd = Properties.Resources.GARRORIX_EMailInvalid;
                return false;
            }

            // The new entry is built before the duplicate scan and only added if no match is
            // found.
            EmailDetails eMailDetails = new EmailDetails();
            eMailDetails.name = name;
            eMailDetails.emailAddress = email;
            eMailDetails.passwordNotify = passwordNotify;
            // Creates the list on first use, since the setter or a new instance may leave it null.
            if (null == this.eMailList)
            {
                this.eMailList = new List<EmailDetails>();
            }
            bool found = false;
            foreach (EmailDetails ed in this.eMailList)
            {
                if (ed.emailAddress.ToUpper() == email.ToUpper())
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                this.eMailList.Add(eMailDetails);
            }
            else
            {
                this.eMailListErrorCd = Properties.Resources.GARRORIX_EmailDetailsAlreadyExists;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove eMail from the exisitng list in the settings
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="email">EMail Address</param>
        /// <param name="passwordNotify">Is Notify Password</param>
        /// <returns>bool</returns>
        public bool RemoveEmailDetails(string name, string email, bool passwordNotify)
        {
            // Matching uses ==, which is case-sensitive, and name and passwordNotify play no part;
            // the method returns true whether or not an entry matched and leaves the error string
            // unchanged.
            EmailDetails eMailDetails = new EmailDetails();
            foreach (EmailDetails ed in this.eMailList)
            {
                if (ed.emailAddress == email)
                {
                    eMailDetails = ed;
                    break;
                }
            }
            // When no address matched, the fresh instance created above is passed, and Remove's
            // own Boolean result is not checked.
            this.eMailList.Remove(eMailDetails);
            return true;
        }
    }
}
