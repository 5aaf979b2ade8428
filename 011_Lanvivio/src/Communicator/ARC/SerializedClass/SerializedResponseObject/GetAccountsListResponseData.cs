/*
 * Reads a courierAccountsResponse document into a status and a tree of business groups, their
 * courier accounts and each account's users. Data flows from the businessGroups wrapper into
 * BusinessGroupAccounts, from each courierAccounts wrapper into CourierAccountPartial, and from
 * each exchangeUsers wrapper into AccountUser. Ids, statuses and counts all stay text, while dates
 * arrive as DateField values. A missing wrapper leaves the matching array null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for GetCourierAccounts request
    /// </summary>
    [XmlRootAttribute("courierAccountsResponse")]
    public class GetAccountsListResponseData
    {
        private status _status;
        private BusinessGroupAccounts[] _BusinessGroupsAccounts;

        /// <summary>
        /// The property shares the name status with its type. The XmlElement attribute fixes the
        /// element name, so the property's own name does not matter to the mapping.
        /// </summary>
        [XmlElement("status")]
        public status status { get => _status; set => _status = value; }
        [XmlArray("businessGroups")]
        [XmlArrayItem("businessGroup")]
        public BusinessGroupAccounts[] BusinessGroupsAccounts { get => _BusinessGroupsAccounts; set => _BusinessGroupsAccounts = value; }
    }

    public class BusinessGroupAccounts
    {
        private string _id;
        private string _name;
        private string _orgName;
        private CourierAccountPartial[] _CourierAccounts;

        /// <summary>
        /// These three properties have no XmlElement, so XmlSerializer uses the property names
        /// themselves as element names. Renaming id, name or orgName would silently stop them from
        /// being filled.
        /// </summary>
        public string id { get => _id; set => _id = value; }
        public string name { get => _name; set => _name = value; }
        public string orgName { get => _orgName; set => _orgName = value; }

        [XmlArray("courierAccounts")]
        [XmlArrayItem("courierAccount")]
        public CourierAccountPartial[] CourierAccounts { get => _CourierAccounts; set => _CourierAccounts = value; }
    }

    /// <summary>
    /// One courier account. The id and name elements land in ExchangeId and ExchangeName, and the
    /// users sit under an exchangeUsers wrapper.
    /// </summary>
    public class CourierAccountPartial
    {
        private string _ExchangeId;
        private string _ExchangeName;
        private AccountUser[] _AccountUsers;
        private string _Status;
        private DateField _DateCreated;

        [XmlElement("id")]
        public string ExchangeId { get => _ExchangeId; set => _ExchangeId = value; }
        [XmlElement("name")]
        public string ExchangeName { get => _ExchangeName; set => _ExchangeName = value; }

        [XmlArray("exchangeUsers")]
        [XmlArrayItem("exchangeUser")]
        public AccountUser[] AccountUsers { get => _AccountUsers; set => _AccountUsers = value; }


        /// <summary>
        /// This status is plain text, unlike the response-level status, which uses the status type.
        /// </summary>
        [XmlElement("status")]
        public string Status { get => _Status; set => _Status = value; }
        [XmlElement("createdDate")]
        public DateField DateCreated { get => _DateCreated; set => _DateCreated = value; }
    }

    /// <summary>
    /// One user of an account. Several properties read elements with a different name: Phone reads
    /// officePhone and GUDUserId reads userId. The emailId and email elements fill two separate
    /// properties.
    /// </summary>
    public class AccountUser
    {
        private string id;
        private string emailId;
        private string email;
        private string keyContact;
        private string firstName;
        private string lastName;
        private string organization;
        private string phone;
        private string status;
        private string policyId;
        private string totalPackages;
        private string totalSizeUsed;
        private string gUDUserId;
        private DateField lastAccessedOn;

        [XmlElement("id")]
        public string Id { get => id; set => id = value; }
        [XmlElement("emailId")]
        public string EmailId { get => emailId; set => emailId = value; }
        [XmlElement("email")]
        public string Email { get => email; set => email = value; }
        [XmlElement("keyContact")]
        public string KeyContact { get => keyContact; set => keyContact = value; }
        [XmlElement("firstName")]
        public string FirstName { get => firstName; set => firstName = value; }
        [XmlElement("lastName")]
        public string LastName { get => lastName; set => lastName = value; }
        [XmlElement("organization")]
        public string Organization { get => organization; set => organization = value; }
        [XmlElement("officePhone")]
        public string Phone { get => phone; set => phone = value; }
        [XmlElement("status")]
        public string Status { get => status; set => status = value; }
        [XmlElement("lastAccessedOn")]
        public DateField LastAccessedOn { get => lastAccessedOn; set => lastAccessedOn = value; }

        [XmlElement("policyId")]
        public string PolicyId { get => policyId; set => policyId = value; }
        /// <summary>
        /// Package count and size used stay strings. Parsing them, and handling null or non-numeric
        /// text, is left to whatever reads the object.
        /// </summary>
        [XmlElement("totalPackages")]
        public string TotalPackages { get => totalPackages; set => totalPackages = value; }
        [XmlElement("totalSizeUsed")]
        public string TotalSizeUsed { get => totalSizeUsed; set => totalSizeUsed = value; }
        [XmlElement("userId")]
        public string GUDUserId { get => gUDUserId; set => gUDUserId = value; }
    }
}
