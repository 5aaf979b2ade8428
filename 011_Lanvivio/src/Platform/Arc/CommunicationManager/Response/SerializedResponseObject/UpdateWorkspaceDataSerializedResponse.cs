/*
 * Describes the workspaceUpdateResponse document for XmlSerializer, which reads only a status
 * element and ignores any other child elements.
 */
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// Class holds workspace update response
    /// </summary>
    [XmlRootAttribute(ElementName = "workspaceUpdateResponse")]
    public class UpdateWorkspaceDataSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
    }
}
