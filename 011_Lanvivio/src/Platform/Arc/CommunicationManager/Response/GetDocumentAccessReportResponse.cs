/*
 * Overrides the reader-based ProcessResponse, not processResponseXML, as
 * GetContentPermissionsResponse does. It deserializes straight from the XmlTextReader into a
 * DocumentAccessReportResponse held in documentAccessReportResponse.
 */
using System.Xml;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDocumentAccessReportResponse : ARCResponse
    {
        public DocumentAccessReportResponse documentAccessReportResponse;
        public override void ProcessResponse(XmlTextReader xmlTextReader)
        {
            documentAccessReportResponse = (DocumentAccessReportResponse)DeserializeFromXmlReader(xmlTextReader, typeof(DocumentAccessReportResponse));
        }
    }
}
