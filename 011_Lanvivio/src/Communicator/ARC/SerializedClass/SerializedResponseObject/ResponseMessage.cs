/*
 * Maps a crmOrganizationListResponse to its status and a crmOrganizations element. Its repeated
 * crmOrganization children fill the Organizations wrapper class in document order.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("crmOrganizationListResponse")]
    public class CrmOrganizationListGetResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlElement("crmOrganizations")]
        public Organizations CrmOrganizations { get; set; }
    }

    [Serializable]
    public class Organizations
    {
        [XmlElement("crmOrganization")]
        public CrmOrganizationItem[] crmOrganization { get; set; }
    }
}
