using System;
using System.Xml.Serialization;
using System.Xml;

//Class : Forms the log on response object to get the session Id.
namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// This class is used to Serialize , UnSerialize the log on XML string to the Object
    /// which is defined in Logon.cs
    /// Class for Log on performed. 
    /// </summary>
    [XmlRootAttribute(ElementName = "logonResponse")]
    public class LogonResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
        /// <summary>
        /// Kept as text, so callers must parse the flag themselves; no bool conversion happens
        /// here.
        /// </summary>
        [XmlElement("isArcUser")]
        public string IsArcUser { get; set; }

        [XmlElement("partnerIdpId")]
        public string PartnerIdpId { get; set; }
        [XmlElement("sessionId")]
        public string SessionId { get; set; }
    }
}
