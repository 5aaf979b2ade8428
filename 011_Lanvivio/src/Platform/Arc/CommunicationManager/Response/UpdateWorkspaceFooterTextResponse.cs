/*
 * Deserializes a footer-text update reply into a WorkspaceFooterTextResponse.
 * workspaceFooterTextResponse starts null and is set only when processResponseXML runs.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateWorkspaceFooterTextResponse : ARCResponse
    {
        public WorkspaceFooterTextResponse workspaceFooterTextResponse = null;
        public override void processResponseXML(string p_xmlResponse)
        {
            workspaceFooterTextResponse = (WorkspaceFooterTextResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceFooterTextResponse));

        }
    }
}
