/*
 * Deserializes a group-delete reply into DeleteContainedResponse, the type DeleteResponse and
 * ContentDeleteResponse also use, and stores it in m_GroupDeleteResponse.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteGroupResponse : ARCResponse
    {
        public DeleteContainedResponse m_GroupDeleteResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_GroupDeleteResponse = (DeleteContainedResponse)deserializeFromXmlString(p_xmlResponse, typeof(DeleteContainedResponse));
        }
    }
}
