/*
 * Deserializes a folder-creation reply string into a FolderCreateResponse stored in
 * m_FolderCreateResponse. Nothing else is done with the XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateFolderResponse : ARCResponse
    {
        public FolderCreateResponse m_FolderCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_FolderCreateResponse = (FolderCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(FolderCreateResponse));

        }
    }
}
