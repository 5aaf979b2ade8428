/*
 * Maps each child element of a dmsUser entry onto a property by its exact element name, so
 * XmlSerializer can fill it. Elements missing from the reply leave their property null. Address,
 * contact and profile fields are plain strings. The audit fields reuse two nested types, CreatedBy
 * and CreatedOn, for both creation and last change.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// One dmsUser element of a deal group user list. The author and change dates are nested
    /// elements, not text.
    /// </summary>
    [Serializable]
    public class DmsUser
    {
        [XmlElement("addressLine1")]
        public string AddressLine1
        {
            get;
            set;
        }

        [XmlElement("addressLine2")]
        public string AddressLine2
        {
            get;
            set;
        }

        [XmlElement("city")]
        public string City
        {
            get;
            set;
        }

        [XmlElement("state")]
        public string State
        {
            get;
            set;
        }

        [XmlElement("postalCode")]
        public string PostalCode
        {
            get;
            set;
        }

        [XmlElement("country")]
        public string Country
        {
            get;
            set;
        }

        /// <summary>
        /// dmsUserId and userId are separate elements, and each maps to its own property; neither
        /// is derived from the other.
        /// </summary>
        [XmlElement("dmsUserId")]
        public string DMSUserId
        {
            get;
            set;
        }

        [XmlElement("userId")]
        public string UserId
        {
            get;
            set;
        }

        [XmlElement("email")]
        public string Email
        {
            get;
            set;
        }

        [XmlElement("firstName")]
        public string FirstName
        {
            get;
            set;
        }

        [XmlElement("lastName")]
        public string LastName
        {
            get;
            set;
        }

        [XmlElement("functionalArea")]
        public string FunctionalArea
        {
            get;
            set;
        }

        [XmlElement("industry")]
        public string Industry
        {
            get;
            set;
        }

        [XmlElement("officePhone")]
        public string OfficePhone
        {
            get;
            set;
        }

        [XmlElement("organizationName")]
        public string OrganizationName
        {
            get;
            set;
        }

        [XmlElement("title")]
        public string Title
        {
            get;
            set;
        }

        [XmlElement("role")]
        public string Role
        {
            get;
            set;
        }

        /// <summary>
        /// Status is kept as raw text here, so deserialization does no value check or mapping on
        /// it.
        /// </summary>
        [XmlElement("status")]
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Version is also a string, so any numeric meaning has to be parsed by whoever reads it.
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get;
            set;
        }

        [XmlElement("createdBy")]
        public CreatedBy CreatedBy
        {
            get;
            set;
        }

        [XmlElement("createdOn")]
        public CreatedOn CreatedOn
        {
            get;
            set;
        }

        /// <summary>
        /// lastModifiedBy is read with the same type as createdBy, so both elements must share one
        /// inner layout.
        /// </summary>
        [XmlElement("lastModifiedBy")]
        public CreatedBy LastModifiedBy
        {
            get;
            set;
        }

        /// <summary>
        /// lastModifiedOn likewise shares CreatedOn's layout, so a change to that type affects both
        /// date fields.
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public CreatedOn LastModifiedOn
        {
            get;
            set;
        }
    }
}
