/*
 * Deserializes a folder-list reply string into a FolderListResponse, held in m_getFolderResponse
 * once processResponseXML has handled the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetFolderResponse : ARCResponse
    {
        public FolderListResponse m_getFolderResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_getFolderResponse = (FolderListResponse)deserializeFromXmlString(p_xmlResponse, typeof(FolderListResponse));
        }

    }
}
