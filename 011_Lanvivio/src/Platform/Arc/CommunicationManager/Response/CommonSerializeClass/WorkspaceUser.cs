using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// This is a workspace user as the server's XML describes it. The numeric ids default to 0 when
    /// their elements are missing. Every other string stays null unless the XML supplies it, and
    /// every flag is a raw string.
    /// </summary>
    [Serializable]
    public class WorkspaceUser
    {
        /// <summary>
        /// holds id attribute and its values workspace user details
        /// </summary>
        private long id = 0;

        /// <summary>
        /// holds version attribute and its values workspace user details
        /// </summary>
        private string version;
        /// <summary>
        /// holds userId attribute and its values workspace user details
        /// </summary>
        private long userId = 0;

        /// <summary>
        /// holds title attribute and its values workspace user details
        /// </summary>
        private string title;

        /// <summary>
        /// holds firstName attribute and its values workspace user details
        /// </summary>
        private string firstName;

        /// <summary>
        /// holds lastName attribute and its values workspace user details
        /// </summary>
        private string lastName;

        /// <summary>
        /// holds firstName of sort attribute and its values workspace user details
        /// </summary>
        private string firstNameSort;

        /// <summary>
        /// holds lastName of sort attribute and its values workspace user details
        /// </summary>
        private string lastNameSort;

        /// <summary>
        /// holds emailId attribute and its values workspace user details
        /// </summary>
        private string emailId;

        /// <summary>
        /// holds organization attribute and its values workspace user details
        /// </summary>
        private string organization;

        /// <summary>
        /// holds organization of sort attribute and its values workspace user details
        /// </summary>
        private string organizationSort;

        /// <summary>
        /// holds industry attribute and its values workspace user details
        /// </summary>
        private string industry;

        /// <summary>
        /// holds functionalArea attribute and its values workspace user details
        /// </summary>
        private string functionalArea;

        /// <summary>
        /// holds roleType attribute and its values workspace user details
        /// </summary>
        private string roleType;

        /// <summary>
        /// holds keyContact attribute and its values workspace user details
        /// </summary>
        private string keyContact;

        /// <summary>
        /// holds isPlaceholderUser attribute and its values workspace user details
        /// </summary>
        private string isPlaceholderUser;

        /// <summary>
        /// holds officePhone attribute and its values workspace user details
        /// </summary>
        private string officePhone;
        /// <summary>
        /// holds mobilePhone attribute and its values workspace user details
        /// </summary>
        private string mobilePhone;

        /// <summary>
        /// holds fax attribute and its values workspace user details
        /// </summary>
        private string fax;

        /// <summary>
        /// holds address1 attribute and its values workspace user details
        /// </summary>
        private string address1;

        /// <summary>
        /// holds address2 attribute and its values workspace user details
        /// </summary>
        private string address2;

        /// <summary>
        /// holds country attribute and its values workspace user details
        /// </summary>
        private string country;

        /// <summary>
        /// holds state attribute and its values workspace user details
        /// </summary>
        private string state;

        /// <summary>
        /// holds city attribute and its values workspace user details
        /// </summary>
        private string city;

        /// <summary>
        /// holds postalCode attribute and its values workspace user details
        /// </summary>
        private string postalCode;

        /// <summary>
        /// holds status attribute and its values workspace user details
        /// </summary>
        private string status;

        /// <summary>
        /// holds viewPrivatePreference attribute and its values workspace user details
        /// </summary>
        private string viewPrivatePreference;

        /// <summary>
        /// holds the createdBy object
        /// </summary>
        private createdBy m_createdBy;

        /// <summary>
        /// holds the createdOn  object
        /// </summary>
        private createdOn m_createdOn;

        /// <summary>
        /// holds the lastModifiedBy  object
        /// </summary>
        private lastModifiedBy m_lastModifiedBy;
        
        /// <summary>
        /// holds the lastModifiedByUserId  object
        /// </summary>
        private long m_lastModifiedByUserId = 0;

        /// <summary>
        /// holds the lastModifiedOn object 
        /// </summary>
        private lastModifiedOn m_lastModifiedOn;

        /// <summary>
        /// holds the lastAccessedOn object 
        /// </summary>
        private lastModifiedOn m_lastAccessedOn;

        /// <summary>
        /// holds the qnaattributes object 
        /// </summary>
        private QnAAttributes m_qnAAttributes;
        [XmlElement("title")]
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        [XmlElement("firstName")]
        public string FirstName
        {
            get
            {
                return firstName;
            }
            set
            {
                firstName = value;
            }
        }
        [XmlElement("lastName")]
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                lastName = value;
            }
        }
        [XmlElement("firstNameSort")]
        public string FirstNameSort
        {
            get
            {
                return firstNameSort;
            }
            set
            {
                firstNameSort = value;
            }
        }
        [XmlElement("lastNameSort")]
        public string LastNameSort
        {
            get
            {
                return lastNameSort;
            }
            set
            {
                lastNameSort = value;
            }
        }
        [XmlElement("emailId")]
        public string EmailId
        {
            get
            {
                return emailId;
            }
            set
            {
                emailId = value;
            }
        }
        [XmlElement("organization")]
        public string Organization
        {
            get
            {
                return organization;
            }
            set
            {
                organization = value;
            }
        }
        [XmlElement("organizationSort")]
        public string OrganizationSort
        {
            get
            {
                return organizationSort;
            }
            set
            {
                organizationSort = value;
            }
        }
        [XmlElement("industry")]
        public string Industry
        {
            get
            {
                return industry;
            }
            set
            {
                industry = value;
            }
        }
        [XmlElement("functionalArea")]
        public string FunctionalArea
        {
            get
            {
                return functionalArea;
            }
            set
            {
                functionalArea = value;
            }
        }
        [XmlElement("roleType")]
        public string RoleType
        {
            get
            {
                return roleType;
            }
            set
            {
                roleType = value;
            }
        }
        [XmlElement("keyContact")]
        public string KeyContact
        {
            get
            {
                return keyContact;
            }
            set
            {
                keyContact = value;
            }
        }
        [XmlElement("isPlaceholderUser")]
        public string IsPlaceholderUser
        {
            get
            {
                return isPlaceholderUser;
            }
            set
            {
                isPlaceholderUser = value;
            }
        }
        [XmlElement("officePhone")]
        public string OfficePhone
        {
            get
            {
                return officePhone;
            }
            set
            {
                officePhone = value;
            }
        }
        [XmlElement("mobilePhone")]
        public string MobilePhone
        {
            get
            {
                return mobilePhone;
            }
            set
            {
                mobilePhone = value;
            }
        }
        [XmlElement("fax")]
        public string Fax
        {
            get
            {
                return fax;
            }
            set
            {
                fax = value;
            }
        }
        [XmlElement("address1")]
        public string Address1
        {
            get
            {
                return address1;
            }
            set
            {
                address1 = value;
            }
        }
        [XmlElement("address2")]
        public string Address2
        {
            get
            {
                return address2;
            }
            set
            {
                address2 = value;
            }
        }
        [XmlElement("country")]
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }
        [XmlElement("state")]
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        [XmlElement("city")]
        public string City
        {
            get
            {
                return city;
            }
            set
            {
                city = value;
            }
        }
        [XmlElement("postalCode")]
        public string PostalCode
        {
            get
            {
                return postalCode;
            }
            set
            {
                postalCode = value;
            }
        }
        [XmlElement("status")]
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        [XmlElement("viewPrivatePreference")]
        public string ViewPrivatePreference
        {
            get
            {
                return viewPrivatePreference;
            }
            set
            {
                viewPrivatePreference = value;
            }
        }
        /// <summary>
        /// This is null when the user's XML has no qnaAttributes element.
        /// </summary>
        [XmlElement("qnaAttributes")]
        public QnAAttributes QnAAttributes
        {
            get
            {
                return this.m_qnAAttributes;
            }
            set
            {
                m_qnAAttributes = value;
            }
        }
        /// <summary>
        /// id
        /// </summary>
        [XmlElement("id")]
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// version
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }


        /// <summary>
        /// userId
        /// </summary>
        [XmlElement("userId")]
        public long UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        /// <summary>
        /// lastModifiedOn Timestamp value
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public lastModifiedOn LastModifiedOn
        {
            get
            {
                return m_lastModifiedOn;
            }
            set
            {
                m_lastModifiedOn = value;
            }
        }
        /// <summary>
        /// lastModifiedBy attributes
        /// </summary>
        [XmlElement("lastModifiedBy")]
        public lastModifiedBy LastModifiedBy
        {
            get
            {
                return m_lastModifiedBy;
            }
            set
            {
                m_lastModifiedBy = value;
            }
        }

        /// <summary>
        /// lastModifiedByUserId 
        /// </summary>
        [XmlElement("lastModifiedByUserId")]
        public long LastModifiedByUserId
        {
            get
            {
                return m_lastModifiedByUserId;
            }
            set
            {
                m_lastModifiedByUserId = value;
            }
        }

        /// <summary>
        /// createdOnXmlElement Timestamp value
        /// </summary>
        [XmlElement("createdOn")]
        public createdOn CreatedOn
        {
            get
            {
                return m_createdOn;
            }
            set
            {
                m_createdOn = value;
            }
        }
        /// <summary>
        /// createdBy attributes 
        /// </summary>
        [XmlElement("createdBy")]
        public createdBy CreatedBy
        {
            get
            {
                return m_createdBy;
            }
            set
            {
                m_createdBy = value;
            }
        }

        /// <summary>
        /// lastAccessedOn Timestamp value
        /// </summary>
        [XmlElement("lastAccessedOn")]
        public lastModifiedOn LastAccessedOn
        {
            get
            {
                return m_lastAccessedOn;
            }
            set
            {
                m_lastAccessedOn = value;
            }
        }

    }
}
