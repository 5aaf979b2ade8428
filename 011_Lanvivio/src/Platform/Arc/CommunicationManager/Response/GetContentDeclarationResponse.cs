/*
 * Deserializes a content-declaration reply string into a ContentDeclarationResponse held in
 * contentDeclarationResponse after processResponseXML handles the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetContentDeclarationResponse : ARCResponse
    {
        public ContentDeclarationResponse contentDeclarationResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            contentDeclarationResponse = (ContentDeclarationResponse)deserializeFromXmlString(p_xmlResponse, typeof(ContentDeclarationResponse));
        }
    }
}
