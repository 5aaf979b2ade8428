/*
 * Deserializes the reply to a working group member create call into a
 * WorkingGroupMembersCreateResponse and stores it in the public field, replacing any earlier
 * value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateWorkingGroupMembersResponse: ARCResponse
    {
        public WorkingGroupMembersCreateResponse createWorkingGroupMembersResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createWorkingGroupMembersResponse = (WorkingGroupMembersCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkingGroupMembersCreateResponse));
        }
    }
}
