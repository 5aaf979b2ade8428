/*
 * Deserializes a working group member list reply into a WorkingGroupMembersListResponse and stores
 * it in the public field, replacing any earlier value.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetWorkingGroupMembersResponse : ARCResponse
    {
        public WorkingGroupMembersListResponse getWorkingGroupMembersResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getWorkingGroupMembersResponse = (WorkingGroupMembersListResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkingGroupMembersListResponse));
        }
    }
}
