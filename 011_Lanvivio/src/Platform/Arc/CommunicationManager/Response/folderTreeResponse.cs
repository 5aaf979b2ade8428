/*
 * Deserializes a folder-tree reply string into a folderTreeResponseRootNode, stored in
 * m_FolderTreeCreateResponse when processResponseXML receives the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class folderTreeResponse : ARCResponse
    {
        public folderTreeResponseRootNode m_FolderTreeCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_FolderTreeCreateResponse = (folderTreeResponseRootNode)deserializeFromXmlString(p_xmlResponse, typeof(folderTreeResponseRootNode));
        }
    }
}
