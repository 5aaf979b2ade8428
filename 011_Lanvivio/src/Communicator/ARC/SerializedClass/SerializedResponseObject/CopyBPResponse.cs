/*
 * Reads a workflowCopyResponse document and keeps only its status element. The root name, not the
 * class name, must match the incoming XML for deserialization to succeed.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Copy BP API Request
    /// </summary>
    [XmlRootAttribute("workflowCopyResponse")]
    public class CopyBPResponse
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
