/*
 * Deserializes a document-creation reply into documentCreateResponse, then passes the same raw XML
 * string to the inherited Writexml once the field is assigned.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateDocumentResponse : ARCResponse
    {
        public DocumentCreateResponse documentCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            documentCreateResponse = (DocumentCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(DocumentCreateResponse));
            Writexml(p_xmlResponse);
        }
    }
}
