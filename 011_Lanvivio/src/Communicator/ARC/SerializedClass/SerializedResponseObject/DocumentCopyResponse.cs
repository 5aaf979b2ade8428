/*
 * Reads a documentCreateResponse document into a status and the copied documents. The
 * documentPartial elements repeat directly under the root with no wrapper, so each one becomes one
 * item of the DocumentPartial array.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Document Copy API Request
    /// </summary>
    [XmlRootAttribute("documentCreateResponse")]
    public class DocumentCopyResponse
    {
        private status m_status;
        private DocumentPartial[] m_documentPartial;

        [XmlElement("status")]
        public status Status
        {
            get
            { return m_status; }
            set
            { m_status = value; }
        }

        [XmlElement("documentPartial")]
        public DocumentPartial[] DocumentPartial
        {
            get
            { return m_documentPartial; }
            set
            { m_documentPartial = value; }
        }

    }
}
