/*
 * Deserializes a master-users reply into a MasterUsersResponse held in m_UserProfileResponse, then
 * passes the raw XML string to the inherited Writexml.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetMasterUsersResponse : ARCResponse
    {
        public MasterUsersResponse m_UserProfileResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_UserProfileResponse = (MasterUsersResponse)deserializeFromXmlString(p_xmlResponse, typeof(MasterUsersResponse));
            Writexml(p_xmlResponse);
        }
    }
}
