/*
 * Holds the owner details of a courier account in a plain serializable object whose properties
 * read and write their private fields without checks.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Courier
{
    /// <summary>
    /// The owner of a courier account. SupressAlerts asks the server not to send the account
    /// activation and coordinator alerts.
    /// </summary>
    [Serializable()]
    public class CourierExchangeOwner
    {
        /// <summary>
        /// Runtime serialization stores these private fields by name, while XML serialization uses
        /// the public properties, so renaming either changes the serialized form.
        /// </summary>
        private string userID;
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        private string domain;
        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        private string firstName;
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private string lastName;
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        private string organization;
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }

        private string phone;
        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// A bool defaults to false, so alerts are not suppressed unless a caller sets this to
        /// true.
        /// </summary>
        private bool supressAlerts;
        public bool SupressAlerts
        {
            get { return supressAlerts; }
            set { supressAlerts = value; }
        }
    }
}
