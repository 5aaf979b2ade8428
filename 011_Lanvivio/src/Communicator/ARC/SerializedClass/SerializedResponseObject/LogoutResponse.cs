using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Log Out API request
    /// </summary>
    [XmlRootAttribute("xmlResponse")]
    public class LogoutResponse
    {
        /// <summary>
        /// This shares the xmlResponse root with the courier update and remove reply.
        /// </summary>
        private status m_status;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
    }
}
