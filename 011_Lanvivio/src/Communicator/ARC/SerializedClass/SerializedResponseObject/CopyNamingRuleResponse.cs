using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Copy Naming Rules from an Existing Naming Rule
    /// </summary>
    [XmlRootAttribute("namingRuleCopyResponse")]
    public class CopyNamingRuleResponse
    {
        /// <summary>
        /// Only the status is read; no ids of the copied rules come back here.
        /// </summary>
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
