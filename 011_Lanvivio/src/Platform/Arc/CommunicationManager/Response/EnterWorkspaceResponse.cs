/*
 * Deserializes a workspace-entry reply into a WorkspaceEntryResponse held in the like-named public
 * field, set each time processResponseXML is called with XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class EnterWorkspaceResponse : ARCResponse
    {
        public WorkspaceEntryResponse WorkspaceEntryResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            WorkspaceEntryResponse = (WorkspaceEntryResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceEntryResponse));
        }
    }
}
