/*
 * Reads an xmlWorkspaceContainedResponse document and keeps only its status element. If the root
 * element has another name, XmlSerializer rejects the document.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for DeleteContained API Request
    /// </summary>
    [XmlRootAttribute("xmlWorkspaceContainedResponse")]
    public class DeleteContainedResponse
    {
        private status m_status;

        [XmlElement("status")]
        public status Status
        {
            get
            { return m_status; }
            set
            { m_status = value; }
        }
    }
}
