/*
 * Deserializes the reply to a content-declaration update into a ContentDeclarationUpdateResponse,
 * stored in contentDeclarationUpdateResponse when processResponseXML runs on the raw XML string.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetContentDeclarationUpdateResponse : ARCResponse
    {
        public ContentDeclarationUpdateResponse contentDeclarationUpdateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            contentDeclarationUpdateResponse = (ContentDeclarationUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(ContentDeclarationUpdateResponse));
        }

    }
}
