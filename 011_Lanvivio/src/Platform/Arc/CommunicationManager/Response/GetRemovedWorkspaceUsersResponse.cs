/*
 * Deserializes a reply listing users removed from a workspace into a
 * RemovedWorkspaceUsersResponse, stored in m_RemovedWorkspaceUsersResponse when processResponseXML
 * runs.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetRemovedWorkspaceUsersResponse : ARCResponse
    {
        public RemovedWorkspaceUsersResponse m_RemovedWorkspaceUsersResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_RemovedWorkspaceUsersResponse = (RemovedWorkspaceUsersResponse)deserializeFromXmlString(p_xmlResponse, typeof(RemovedWorkspaceUsersResponse));
        }
    }
}
