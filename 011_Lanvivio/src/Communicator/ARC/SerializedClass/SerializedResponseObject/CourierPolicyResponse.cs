/*
 * Maps a courierPoliciesResponse document into policy objects for XmlSerializer. Each policy under
 * the policies wrapper carries ids and a name, who created and last modified it, and its two dates
 * as millisecond text inside DateField. It also carries a list of properties repeated directly
 * under the policy and a wrapped list of courier accounts. createdBy and lastModifiedBy start
 * their first and last names as empty strings, so those names read as "" rather than null when the
 * XML omits them.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("courierPoliciesResponse")]
    public class CourierPolicyResponse
    {
        policy[] _policy;
        [XmlArray("policies")]
        [XmlArrayItem("policy")]
        public policy[] Policy
        {
            get { return _policy; }
            set { _policy = value; }
        }
    }

    /// <summary>
    /// The element name for each policy comes from the XmlArrayItem attribute on Policy, so this
    /// class name does not have to match any element.
    /// </summary>
    public class policy
    {
        string _PolicyId;
        string _PolicyName;
        string _BusinessGroupId;
        createdBy _CreatedBy;
        DateField _CreatedOn;
        lastModifiedBy _LasUpdatedBy;
        DateField _LastUpdatedOn;
        CourierAccountPartial[] _CourierAccounts;
        PolicyProperty[] _Property;

        [XmlElement("id")]
        public string PolicyId
        {
            get { return _PolicyId; }
            set { _PolicyId = value; }
        }

        [XmlElement("name")]
        public string PolicyName
        {
            get { return _PolicyName; }
            set { _PolicyName = value; }
        }

        [XmlElement("businessGroupId")]
        public string BusinessGroupId
        {
            get { return _BusinessGroupId; }
            set { _BusinessGroupId = value; }
        }

        [XmlElement("createdBy")]
        public createdBy CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }

        /// <summary>
        /// The date arrives nested as createdDate/milliseconds text and is not parsed here;
        /// converting it to a time is left to callers.
        /// </summary>
        [XmlElement("createdDate")]
        public DateField CreatedOn
        {
            get { return _CreatedOn; }
            set { _CreatedOn = value; }
        }

        [XmlElement("lastModifiedBy")]
        public lastModifiedBy LasUpdatedBy
        {
            get { return _LasUpdatedBy; }
            set { _LasUpdatedBy = value; }
        }

        [XmlElement("lastModifiedDate")]
        public DateField LastUpdatedOn
        {
            get { return _LastUpdatedOn; }
            set { _LastUpdatedOn = value; }
        }

        /// <summary>
        /// Repeated property elements sit directly under policy with no wrapper, unlike the courier
        /// accounts below, which are nested in a courierAccounts element.
        /// </summary>
        [XmlElement("property")]
        public PolicyProperty[] Property
        {
            get { return _Property; }
            set { _Property = value; }
        }

        [XmlArray("courierAccounts")]
        [XmlArrayItem("courierAccount")]
        public CourierAccountPartial[] CourierAccounts
        {
            get { return _CourierAccounts; }
            set { _CourierAccounts = value; }
        }
    }

    public class createdBy
    {
        string _firstname;
        string _lastName;
        string _org;
        string _email;
        string _phone;
        string _userId;

        [XmlElement("phone")]
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        [XmlElement("userId")]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [XmlElement("firstName")]
        public string firstName
        {
            get { return _firstname; }
            set { _firstname = value; }
        }

        [XmlElement("lastName")]
        public string lastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        [XmlElement("organization")]
        public string organization
        {
            get { return _org; }
            set { _org = value; }
        }

        [XmlElement("email")]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Both names start as empty strings, so a policy whose XML omits firstName or lastName
        /// yields "" for them, while phone, userId, organization and email stay null.
        /// </summary>
        public createdBy()
        {
            _firstname = "";
            _lastName = "";
        }
    }

    /// <summary>
    /// Has the same shape as DateField but binds to a createdOn child element; the policy's dates
    /// use DateField instead.
    /// </summary>
    public class createdOn
    {
        string milliseconds;

        [XmlElement("createdOn")]
        public string Milliseconds
        {
            get { return milliseconds; }
            set { milliseconds = value; }
        }
    }

    public class DateField
    {
        string milliseconds;

        [XmlElement("milliseconds")]
        public string Milliseconds
        {
            get { return milliseconds; }
            set { milliseconds = value; }
        }
    }

    public class lastModifiedBy
    {
        string firstName;
        string lastName;
        string _phone;
        string _userId;

        /// <summary>
        /// With no XmlElement attribute, XmlSerializer uses the member name, so this binds to a
        /// phone element and userId below binds to a userId element.
        /// </summary>
        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [XmlElement("firstName")]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// Secondname carries the lastName element, because the XML name comes from the attribute
        /// and not from the member.
        /// </summary>
        [XmlElement("lastName")]
        public string Secondname
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// Mirrors createdBy: the names default to empty strings, while phone and userId default to
        /// null.
        /// </summary>
        public lastModifiedBy()
        {
            firstName = "";
            lastName = "";
        }
    }

    /// <summary>
    /// One policy setting held as text: a name, a value, an isUpdatable flag and a policyValue.
    /// </summary>
    public class PolicyProperty
    {
        string _Name;
        string _Value;
        string _IsUpdatable;
        /// <summary>
        /// Initialized to empty, so a property without a policyValue element reads as "" rather
        /// than null; an empty policyValue element also gives "".
        /// </summary>
        string _policyValue = string.Empty;
        PolicyPropertyType _Type;
        string[] _Options;
        int _RangeFrom;
        int _RangeTo;

        [XmlElement("name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement("value")]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        [XmlElement("isUpdatable")]
        public string IsUpdatable
        {
            get { return _IsUpdatable; }
            set { _IsUpdatable = value; }
        }

        [XmlElement("policyValue")]
        public string PolicyValue
        {
            get { return _policyValue; }
            set { _policyValue = value; }
        }
    }
}
