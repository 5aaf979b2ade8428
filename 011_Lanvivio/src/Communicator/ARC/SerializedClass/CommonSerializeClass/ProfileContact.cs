/*
 * Maps one contact's XML elements onto string properties for XmlSerializer, which fills each
 * property from its named element and leaves it null when that element is absent.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    /// <summary>
    /// One investor contact of a tranche allocation. Every field is text.
    /// </summary>
    [Serializable]
    public class ProfileContact
    {
        [XmlElement("crmContactId")]
        public string CrmContactId { get; set; }

        [XmlElement("organizationId")]
        public string OrganizationId { get; set; }

        [XmlElement("crmOrganizationType")]
        public string CrmOrganizationType { get; set; }

        /// <summary>
        /// The element name is set explicitly, so renaming this lowercase property would not change
        /// the XML it reads.
        /// </summary>
        [XmlElement("organization")]
        public string organization { get; set; }

        [XmlElement("firstName")]
        public string FirstName { get; set; }

        [XmlElement("lastName")]
        public string LastName { get; set; }

        [XmlElement("email")]
        public string Email { get; set; }

        [XmlElement("phone")]
        public string Phone { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// Version stays text like every other field, so nothing here parses or checks it.
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }
    }
}
