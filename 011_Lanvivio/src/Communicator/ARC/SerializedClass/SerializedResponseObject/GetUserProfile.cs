/*
 * Maps a userProfileResponse XML document to a status element and one profile element. The profile
 * carries the user's text fields, two boolean flags and two dated entries. Every value is bound by
 * its element name, so a renamed element on the wire is left unset rather than rejected.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("userProfileResponse")]
    public class UserProfileResponseData
    {
        #region Xml Element
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// A missing profile element leaves this property null.
        /// </summary>
        [XmlElement("profile")]
        public Profile Profile { get; set; }
        #endregion Xml Element
    }

    /// <summary>
    /// Has no XmlRoot of its own; it is read as the nested profile element.
    /// </summary>
    public class Profile
    {
        #region Xml Element
        [XmlElement("country")]
        public string Country { get; set; }

        [XmlElement("email")]
        public string Email { get; set; }

        [XmlElement("firstName")]
        public string FirstName { get; set; }

        [XmlElement("functionalArea")]
        public string FunctionalArea { get; set; }

        [XmlElement("industryId")]
        public string IndustryId { get; set; }

        /// <summary>
        /// Read as xs:boolean, so only true, false, 1 or 0 are accepted, and any other text makes
        /// deserialization throw.
        /// </summary>
        [XmlElement("isAdminUser")]
        public bool IsAdminUser { get; set; }

        [XmlElement("isLinkedUp")]
        public bool IsLinkedUp { get; set; }

        [XmlElement("jobTitle")]
        public string JobTitle { get; set; }

        [XmlElement("lastName")]
        public string LastName { get; set; }

        [XmlElement("organization")]
        public string Organization { get; set; }

        [XmlElement("timeZone")]
        public string TimeZone { get; set; }

        [XmlElement("timeZoneOffset")]
        public string TimeZoneOffset { get; set; }

        [XmlElement("userLocale")]
        public string UserLocale { get; set; }
        #endregion Xml Element

        #region Xml Array

        /// <summary>
        /// Each of the two dates is one element read into a lastModifiedOn object, not a list.
        /// </summary>
        [XmlElement("passwordModificationDate")]
        public lastModifiedOn LastPasswordModificationDate { get; set; }

        [XmlElement("lastLoginSuccessDate")]
        public lastModifiedOn LastLoginSuccessDate { get; set; }

        #endregion Xml Array
    }
}
