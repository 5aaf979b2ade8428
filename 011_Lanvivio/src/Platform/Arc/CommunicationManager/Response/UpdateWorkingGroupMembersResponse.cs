/*
 * Deserializes the reply to a working-group membership update into a
 * WorkingGroupMembersUpdateResponse, stored in updateWorkingGroupMembersResponse by
 * processResponseXML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateWorkingGroupMembersResponse : ARCResponse
    {
        public WorkingGroupMembersUpdateResponse updateWorkingGroupMembersResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            updateWorkingGroupMembersResponse = (WorkingGroupMembersUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkingGroupMembersUpdateResponse));
        }
    }
}
