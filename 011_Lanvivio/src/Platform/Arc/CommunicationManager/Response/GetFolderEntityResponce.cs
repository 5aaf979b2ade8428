/*
 * Deserializes a folder-entity reply into a FolderItemsResponse stored in
 * m_getFolderEntityResponse, then passes the raw XML string to the inherited Writexml.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetFolderEntityResponce : ARCResponse
    {
        public FolderItemsResponse m_getFolderEntityResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_getFolderEntityResponse = (FolderItemsResponse)deserializeFromXmlString(p_xmlResponse, typeof(FolderItemsResponse));
            Writexml(p_xmlResponse);
        }
    }
}
