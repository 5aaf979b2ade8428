using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// The root element name must match the server's spelling exactly, including "Reponse", or
    /// deserialization fails.
    /// </summary>
    [XmlRoot("getMyCourierProfileReponse")]
    public class CourierProfileResponse
    {
        private string _ssoSessionId;

        private status _status;
        private CourierProfile _courierProfile;

        //used to serialize the status
        [XmlElement("status")]
        public status status
        {
            get { return _status; }
            set { _status = value; }
        }

        //used to serialize the SSOSessionId
        [XmlElement("ssoSessionId")]
        public string SSOSessionId
        {
            get { return _ssoSessionId; }
            set { _ssoSessionId = value; }
        }

        //used to serialize the courier profile
        [XmlElement("courierProfile")]
        public CourierProfile CourierProfile
        {
            get { return _courierProfile; }
            set { _courierProfile = value; }
        }
    }
    
    [Serializable]
    public class CourierProfile
    {
        private CourierUser _courierUser;
        //used to serialize the courier user
        [XmlElement("user")]
        public CourierUser User
        {
            get { return _courierUser; }
            set { _courierUser = value; }
        }
    }
    
    /// <summary>
    /// The user's details, read from the elements named on each property.
    /// </summary>
    [Serializable]
    public class CourierUser
    {
        private string _country;
        private string _emailId;
        private string _firstName;
        private string _lastName;
        private string _organization;
        private string _timeZone;
        private string _timeZoneOffset;
        private string _userId;
        private string _userLocale;

        //used to serialize the country 
        [XmlElement("country")]
        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        //used to serialize the email Id
        [XmlElement("emailId")]
        public string EmailId
        {
            get { return _emailId; }
            set { _emailId = value; }
        }

        //used to serialize the first name
        [XmlElement("firstName")]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        //used to serialize the last name
        [XmlElement("lastName")]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        //used to serialize the organization 
        [XmlElement("organization")]
        public string Organization
        {
            get { return _organization; }
            set { _organization = value; }
        }

        //used to serialize the time zone
        [XmlElement("timeZone")]
        public string TimeZone
        {
            get { return _timeZone; }
            set { _timeZone = value; }
        }

        //used to serialize the time zone offset
        [XmlElement("timeZoneOffset")]
        public string TimeZoneOffset
        {
            get { return _timeZoneOffset; }
            set { _timeZoneOffset = value; }
        }

        //used to serialize the user Id
        [XmlElement("userId")]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        //used to serialize the user locale
        [XmlElement("userLocale")]
        public string UserLocale
        {
            get { return _userLocale; }
            set { _userLocale = value; }
        }
    }
}
