using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class is used to Serialize , UnSerialize the Get Workspace Flags XML string to the Object
    /// which is defined in GetFlags.cs
    /// Class to Get Workspace Flags performed.
    /// </summary>
    [XmlRootAttribute(ElementName = "flagsResponse")]
    public class SerializedGetFlagResponse
    {
        /// <summary>
        /// Only status is mapped; any flag elements in the reply are ignored by XmlSerializer.
        /// </summary>
        [XmlElement("status")]
        public status Status { get; set; }
    }
}
