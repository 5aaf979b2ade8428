/*
 * Expects the root element workspaceSettingsUpdateResponse and maps only its status child.
 * XmlSerializer ignores any other child elements by default.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("workspaceSettingsUpdateResponse")]
    public class workspaceSettingsListResponse
    {
        private status m_status;
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }


    }
}
