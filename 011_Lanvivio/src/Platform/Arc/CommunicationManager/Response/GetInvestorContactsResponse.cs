/*
 * Despite the investor naming, the reply is deserialized into a TrancheContactsGetResponse and
 * stored in the public field, which each call overwrites.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetInvestorContactsResponse : ARCResponse
    {
        public TrancheContactsGetResponse getInvestorContactsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getInvestorContactsResponse = (TrancheContactsGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheContactsGetResponse));
        }
    }
}
