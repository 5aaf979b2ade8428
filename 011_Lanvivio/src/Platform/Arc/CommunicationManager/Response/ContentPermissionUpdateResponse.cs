/*
 * Deserializes a permission-update reply string into a PermissionUpdateResponse kept in
 * m_permissionUpdateResponse, which stays unset until processResponseXML is called.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class ContentPermissionUpdateResponse : ARCResponse
    {
        public PermissionUpdateResponse m_permissionUpdateResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_permissionUpdateResponse = (PermissionUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(PermissionUpdateResponse));
        }


    }
}
