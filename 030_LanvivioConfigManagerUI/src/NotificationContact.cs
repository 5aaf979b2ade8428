/*
 * Holds one notification recipient: a contact name, an email address and a flag for password
 * notifications, each read and written through a matching property; the class is marked
 * serializable.
 */
namespace Lanvivio.ConfigManagerUI
{
    [System.Serializable]
    public class NotificationContact
    {
        string contactName;
        string email;
        bool m_passwordNotification;
        /// <summary>
        /// The parameterless constructor leaves both strings null and the flag false until the
        /// properties are set.
        /// </summary>
        public NotificationContact() { }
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
