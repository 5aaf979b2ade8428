/*
 * Deserializes a document-notes reply string into a ContentNotesListResponse, held in
 * m_getContentNotesResponse after processResponseXML runs on the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDocumentNotesResponse : ARCResponse
    {
        public ContentNotesListResponse m_getContentNotesResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_getContentNotesResponse = (ContentNotesListResponse)deserializeFromXmlString(p_xmlResponse, typeof(ContentNotesListResponse));
        }
    }
}
