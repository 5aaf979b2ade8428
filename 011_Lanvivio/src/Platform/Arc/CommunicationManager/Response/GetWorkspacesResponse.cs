/*
 * Deserializes a workspaces reply into a WorkspacesResponse and keeps it in the public
 * m_WorkspacesResponse field for callers to read.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetWorkspacesResponse : ARCResponse
    {
        public WorkspacesResponse m_WorkspacesResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_WorkspacesResponse = (WorkspacesResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspacesResponse));
        }
    }
}
