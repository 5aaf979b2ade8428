using System;
using System.Xml.Serialization;
using System.Xml;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class is used to Serialize , UnSerialize the partner IdP id XML string to the Object
    /// </summary>
    [XmlRootAttribute(ElementName = "getPartnerIdpIdResponse")]
    public class SerializedGetSSOPartnerIdpIdResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        /// <summary>
        /// Plain text id; null when the element is missing from the reply.
        /// </summary>
        [XmlElement("partnerIdpId")]
        public string PartnerIdpId { get; set; }
    }
}
