using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject {
    /// <summary>
    /// Every string field starts as an empty string, so a profile built in code or read from XML
    /// that lacks an element reports empty rather than null for that field.
    /// </summary>
    [Serializable]
    public class UserProfile {
        /// <summary>
        /// Unlike the string fields, the locale has no initial value and stays null unless the XML
        /// carries a userLocale element or a caller sets one.
        /// </summary>
        private UserLocale userLocale;

        /// <summary>
        /// These values are kept as text exactly as they arrive; no field here is parsed or
        /// checked.
        /// </summary>
        private string userId = string.Empty;
        private string prefix = string.Empty;
        private string firstName = string.Empty;
        private string lastName = string.Empty;

        /// <summary>
        /// The sort fields are carried separately from the display names, so the order is whatever
        /// the service sends in them.
        /// </summary>
        private string firstNameSort = string.Empty;
        private string lastNameSort = string.Empty;
        private string organization = string.Empty;
        private string organizationId = string.Empty;
        private string organizationSort = string.Empty;
        private string industry = string.Empty;
        private string emailId = string.Empty;
        private string country = string.Empty;
        private string postalCode = string.Empty;
        private string state = string.Empty;
        private string city = string.Empty;
        private string address1 = string.Empty;
        private string address2 = string.Empty;
        private string officePhone = string.Empty;
        private string mobilePhone = string.Empty;
        private string fax = string.Empty;
        private string timeZone = string.Empty;
        /// <summary>
        /// The offset is held as text, so any arithmetic on it needs a parse that can fail on empty
        /// input.
        /// </summary>
        private string timeZoneOffset = string.Empty;
        /// <summary>
        /// Flags such as this one and isAdminUser are strings, not booleans, so callers compare the
        /// raw text the service sends.
        /// </summary>
        private string isLinkedUp = string.Empty;
        private string status = string.Empty;
        private string userAliasId = string.Empty;
        private string isAdminUser = string.Empty;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object while
        /// reading.
        /// </summary>
        public UserProfile()
        {
        }

        /// <summary>
        /// Gets or sets UserId
        /// </summary>
        [XmlElement("userId")]
        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Gets or sets Prefix
        /// </summary>
        [XmlElement("prefix")]
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        /// <summary>
        /// Gets or sets FirstName
        /// </summary>
        [XmlElement("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// Gets or sets LastName
        /// </summary>
        [XmlElement("lastName")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// Gets or sets FirstNameSort
        /// </summary>
        [XmlElement("firstNameSort")]
        public string FirstNameSort
        {
            get { return firstNameSort; }
            set { firstNameSort = value; }
        }

        /// <summary>
        /// Gets or sets LastNameSort
        /// </summary>
        [XmlElement("lastNameSort")]
        public string LastNameSort
        {
            get { return lastNameSort; }
            set { lastNameSort = value; }
        }

        /// <summary>
        /// Gets or sets Organization
        /// </summary>
        [XmlElement("organization")]
        public string Organization
        {
            get { return organization; }
            set { organization = value; }
        }

        /// <summary>
        /// Gets or sets OrganizationSort
        /// </summary>
        [XmlElement("organizationSort")]
        public string OrganizationSort
        {
            get { return organizationSort; }
            set { organizationSort = value; }
        }

        /// <summary>
        /// Gets or sets OrganizationId
        /// </summary>
        [XmlElement("organizationId")]
        public string OrganizationId
        {
            get { return organizationId; }
            set { organizationId = value; }
        }

        /// <summary>
        /// Gets or sets Industry
        /// </summary>
        [XmlElement("industry")]
        public string Industry
        {
            get { return industry; }
            set { industry = value; }
        }

        /// <summary>
        /// Gets or sets EmailId
        /// </summary>
        [XmlElement("emailId")]
        public string EmailId
        {
            get { return emailId; }
            set { emailId = value; }
        }

        /// <summary>
        /// Gets or sets Country
        /// </summary>
        [XmlElement("country")]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// Gets or sets PostalCode
        /// </summary>
        [XmlElement("postalCode")]
        public string PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        /// <summary>
        /// Gets or sets State
        /// </summary>
        [XmlElement("state")]
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// Gets or sets City
        /// </summary>
        [XmlElement("city")]
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        /// <summary>
        /// Gets or sets Address1
        /// </summary>
        [XmlElement("address1")]
        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }

        /// <summary>
        /// Gets or sets Address2
        /// </summary>
        [XmlElement("address2")]
        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }

        /// <summary>
        /// Gets or sets OfficePhone
        /// </summary>
        [XmlElement("officePhone")]
        public string OfficePhone
        {
            get { return officePhone; }
            set { officePhone = value; }
        }

        /// <summary>
        /// Gets or sets MobilePhone
        /// </summary>
        [XmlElement("mobilePhone")]
        public string MobilePhone
        {
            get { return mobilePhone; }
            set { mobilePhone = value; }
        }

        /// <summary>
        /// Gets or sets Fax
        /// </summary>
        [XmlElement("fax")]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        /// <summary>
        /// Gets or sets TimeZone
        /// </summary>
        [XmlElement("timeZone")]
        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        /// <summary>
        /// Gets or sets TimeZoneOffset
        /// </summary>
        [XmlElement("timeZoneOffset")]
        public string TimeZoneOffset
        {
            get { return timeZoneOffset; }
            set { timeZoneOffset = value; }
        }

        /// <summary>
        /// Gets or sets IsLinkedUp
        /// </summary>
        [XmlElement("isLinkedUp")]
        public string IsLinkedUp
        {
            get { return isLinkedUp; }
            set { isLinkedUp = value; }
        }

        /// <summary>
        /// Gets or sets status
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Gets or sets UserAliasId
        /// </summary>
        [XmlElement("userAliasId")]
        public string UserAliasId
        {
            get { return userAliasId; }
            set { userAliasId = value; }
        }

        /// <summary>
        /// Gets or sets IsAdminUser
        /// </summary>
        [XmlElement("isAdminUser")]
        public string IsAdminUser
        {
            get { return isAdminUser; }
            set { isAdminUser = value; }
        }
        /// <summary>
        /// Gets or sets UserLocale
        /// </summary>
        [XmlElement("userLocale")]
        public UserLocale UserLocale
        {
            get
            {
                return this.userLocale;
            }
            set
            {
                this.userLocale = value;
            }
        }
    }
}
