/*
 * Maps a businessProcessResponse root element onto two objects with XmlSerializer: the shared
 * status element, and a businessProcess element whose contents BusinessProcessResponse parses.
 * Either property stays null when its element is absent, so callers check Status and
 * BusinessProcess before use.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// BusinessProcessEntityResponse
    /// </summary>
    [XmlRoot(ElementName = "businessProcessResponse")]
    public class BusinessProcessEntityResponse
    {
        private status m_status;
        /// <summary>
        /// The serializer fills this through the BusinessProcess setter; the empty constructor
        /// leaves it null.
        /// </summary>
        private BusinessProcessResponse m_BusinessProcess;

        /// <summary>
        /// Constructor
        /// </summary>
        public BusinessProcessEntityResponse()
        {
        }

        /// <summary>
        /// status
        /// </summary>
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        /// <summary>
        /// BusinessProcess
        /// </summary>
        [XmlElement("businessProcess")]
        public BusinessProcessResponse BusinessProcess
        {
            get
            {
                return this.m_BusinessProcess;
            }
            set
            {
                this.m_BusinessProcess = value;
            }
        }
    }
}
