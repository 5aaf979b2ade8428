/*
 * Deserializes a workspace-data update reply string into an UpdateWorkspaceDataSerializedResponse,
 * held in updateWorkspaceDataSerializedResponse once processResponseXML has handled the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateWorkspaceDataResponse : ARCResponse
    {
        public UpdateWorkspaceDataSerializedResponse updateWorkspaceDataSerializedResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            updateWorkspaceDataSerializedResponse = (UpdateWorkspaceDataSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(UpdateWorkspaceDataSerializedResponse));
        }

    }
}
