using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// One member of a deal's working group as the server lists it. Every field is text; isLead
    /// is "T" or "F".
    /// </summary>
    [Serializable]
    public class WorkingGroupMember
    {
        [XmlElement("workingGroupMemberId")]
        public string WorkingGroupMemberId { get; set; }

        [XmlElement("firstName")]
        public string FirstName { get; set; }

        [XmlElement("lastName")]
        public string LastName { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("emailAddress")]
        public string EmailAddress { get; set; }

        [XmlElement("phone")]
        public string Phone { get; set; }

        [XmlElement("organizationName")]
        public string OrganizationName { get; set; }

        [XmlElement("isLead")]
        public string IsLead { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }
    }
}
