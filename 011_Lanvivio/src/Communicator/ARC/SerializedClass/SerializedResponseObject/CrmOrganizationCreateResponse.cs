/*
 * Maps a crmOrganizationCreateResponse root to a status block and the crmOrganization items inside
 * a crmOrganizations wrapper. Without that wrapper the array is null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("crmOrganizationCreateResponse")]
    public class CrmOrganizationCreateResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        [XmlArray("crmOrganizations")]
        [XmlArrayItem("crmOrganization")]
        public CrmOrganizationItem[] CrmOrganizations { get; set; }
    }
}
