/*
 * Deserializes an ARC reply string into a documentListResponse held in documentList. The field
 * stays null until processResponseXML runs.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class ArcMnADocumentsResponse : ARCResponse
    {
        public documentListResponse documentList;
        public override void processResponseXML(string p_xmlResponse)
        {
            documentList = (documentListResponse)deserializeFromXmlString(p_xmlResponse, typeof(documentListResponse));
        }
    }
}
