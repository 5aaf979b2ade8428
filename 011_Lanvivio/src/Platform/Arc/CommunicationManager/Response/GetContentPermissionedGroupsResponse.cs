/*
 * Deserializes a permissioned-groups reply for content into a PermissionedGroupsResponse, kept in
 * permissionedGroupsResponse after processResponseXML receives the raw XML string.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetContentPermissionedGroupsResponse : ARCResponse
    {
        public PermissionedGroupsResponse permissionedGroupsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            permissionedGroupsResponse = (PermissionedGroupsResponse)deserializeFromXmlString(p_xmlResponse, typeof(PermissionedGroupsResponse));
        }

    }
}
