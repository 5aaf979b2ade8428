/*
 * Deserializes a collections reply into CollectionsReponse, the type GetTagDefinitionResponse also
 * uses. collectionsResponse starts null until processResponseXML assigns it.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCollectionsResponse : ARCResponse
    {
        public CollectionsReponse collectionsResponse = null;
        public override void processResponseXML(string p_xmlResponse)
        {
            collectionsResponse = (CollectionsReponse)deserializeFromXmlString(p_xmlResponse, typeof(CollectionsReponse));

        }
    }
}
