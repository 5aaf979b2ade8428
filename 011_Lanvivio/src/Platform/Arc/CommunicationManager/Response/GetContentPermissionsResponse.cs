/*
 * Overrides the reader-based ProcessResponse rather than the string-based processResponseXML. It
 * deserializes straight from the XmlTextReader into a ContentPermissionsResponse, stored in
 * contentPermissionsResponse.
 */
using System.Xml;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetContentPermissionsResponse : ARCResponse
    {
        public ContentPermissionsResponse contentPermissionsResponse;
        public override void ProcessResponse(XmlTextReader xmlTextReader)
        {
            contentPermissionsResponse = (ContentPermissionsResponse)DeserializeFromXmlReader(xmlTextReader, typeof(ContentPermissionsResponse));
        }
    }
}
