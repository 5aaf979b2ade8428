/*
 * Deserializes a workspace-footer reply into a WorkspaceFooterGetResponse.
 * workspaceFooterGetResponse starts null and is assigned only when processResponseXML runs on the
 * raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetWorkspaceFooterResponse : ARCResponse
    {
        public WorkspaceFooterGetResponse workspaceFooterGetResponse = null;
        public override void processResponseXML(string p_xmlResponse)
        {
            workspaceFooterGetResponse = (WorkspaceFooterGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceFooterGetResponse));

        }
    }
}
