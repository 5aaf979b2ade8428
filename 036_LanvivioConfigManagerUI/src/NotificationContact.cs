/*
 * Holds one notification recipient's name, email address and password-notification flag, set
 * either through the three-argument constructor or afterwards through the properties.
 */
namespace Lanvivio.ConfigManagerUI
{
    using System;

    /// <summary>
    /// The attribute lets runtime serializers that honour it write out all three private fields.
    /// </summary>
    [Serializable()]
    public class NotificationContact
    {
        private string contactName;
        private string email;
        private bool m_passwordNotification;

        /// <summary>
        /// Leaves both strings null and PasswordNotification false until the properties are set.
        /// </summary>
        public NotificationContact()
        {
        }

        public NotificationContact(string contactName, string email, bool passwordNotify)
        {
            this.contactName = contactName;
            this.email = email;
            m_passwordNotification = passwordNotify;
        }

        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public bool PasswordNotification
        {
            get { return m_passwordNotification; }
            set { m_passwordNotification = value; }
        }
    }
}
