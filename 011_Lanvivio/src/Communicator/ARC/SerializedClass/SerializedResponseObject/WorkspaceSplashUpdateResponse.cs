using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Update Workspace Splash HTML API request
    /// </summary>
    [XmlRootAttribute("xmlWorkspaceContainedResponse")]
    public class WorkspaceSplashUpdateResponse
    {
        /// <summary>
        /// This root, xmlWorkspaceContainedResponse, is shared with DeleteContainedResponse.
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
