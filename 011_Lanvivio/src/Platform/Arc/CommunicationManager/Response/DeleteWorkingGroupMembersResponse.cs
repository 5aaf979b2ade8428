/*
 * Deserializes the reply to a working group member delete call into a
 * WorkingGroupMembersDeleteResponse and stores it in the public field, replacing any earlier
 * value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteWorkingGroupMembersResponse : ARCResponse
    {
        public WorkingGroupMembersDeleteResponse deleteWorkingGroupMembersResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            deleteWorkingGroupMembersResponse = (WorkingGroupMembersDeleteResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkingGroupMembersDeleteResponse));
        }
    }
}
