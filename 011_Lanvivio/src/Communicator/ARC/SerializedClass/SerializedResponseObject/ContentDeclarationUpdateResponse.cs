/*
 * Reads the contentDeclarationUpdateResponse document, whose only mapped content is the status
 * element. Any other child element has no property here, and XmlSerializer skips it.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object setting workspace content declaration API
    /// </summary>
    [XmlRootAttribute("contentDeclarationUpdateResponse")]
    public class ContentDeclarationUpdateResponse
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
