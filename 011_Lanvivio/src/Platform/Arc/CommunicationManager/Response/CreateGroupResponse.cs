/*
 * Deserializes a group-creation reply string into a GroupCreateResponse stored in
 * m_GroupCreateResponse when processResponseXML is invoked with the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateGroupResponse : ARCResponse
    {
        public GroupCreateResponse m_GroupCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_GroupCreateResponse = (GroupCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(GroupCreateResponse));
        }
    }
}
