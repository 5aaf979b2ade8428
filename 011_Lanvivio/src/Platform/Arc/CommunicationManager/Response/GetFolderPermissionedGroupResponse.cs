/*
 * Deserializes a folder permissions reply into a FolderPermissionsResponse and stores it in the
 * public permissionedGroupsResponse field for callers to read.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetFolderPermissionedGroupResponse :ARCResponse
    {
        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            permissionedGroupsResponse = (FolderPermissionsResponse) deserializeFromXmlString(p_xmlResponse,
                typeof (FolderPermissionsResponse));
        }

        /// <summary>
        /// Declared after the method, which makes no difference in C#; it stays null until
        /// processResponseXML assigns it.
        /// </summary>
        public FolderPermissionsResponse permissionedGroupsResponse;
    }
}
