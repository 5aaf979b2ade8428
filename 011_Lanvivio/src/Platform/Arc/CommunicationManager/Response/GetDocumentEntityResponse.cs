/*
 * Deserializes a document-entity reply string into a GetDocumentEntityXMLResponse, stored in
 * getDocumentResponse once processResponseXML handles the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDocumentEntityResponse : ARCResponse
    {
        public GetDocumentEntityXMLResponse getDocumentResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getDocumentResponse = (GetDocumentEntityXMLResponse)deserializeFromXmlString(p_xmlResponse, typeof(GetDocumentEntityXMLResponse));
        }

    }
}
