/*
 * Deserializes a tag-definition reply into CollectionsReponse, the same type
 * GetCollectionsResponse reads, and stores it in tagDefinitionsResponse.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTagDefinitionResponse : ARCResponse
    {
        public CollectionsReponse tagDefinitionsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            tagDefinitionsResponse = (CollectionsReponse)deserializeFromXmlString(p_xmlResponse, typeof(CollectionsReponse));
        }
    }
}
