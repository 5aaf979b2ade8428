/*
 * Deserializes a copy-document reply into documentCopyResponse, then passes the unchanged raw XML
 * string to the inherited Writexml after the field is set.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CopyDocumentResponse : ARCResponse
    {
        public DocumentCopyResponse documentCopyResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            documentCopyResponse = (DocumentCopyResponse)deserializeFromXmlString(p_xmlResponse, typeof(DocumentCopyResponse));
            Writexml(p_xmlResponse);
        }
    }
}
