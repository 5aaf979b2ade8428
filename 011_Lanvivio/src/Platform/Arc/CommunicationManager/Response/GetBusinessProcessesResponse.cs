/*
 * Deserializes a business-process list reply into a BusinessProcessListResponse, held in
 * getBusinessProcessListResponse once processResponseXML has processed the raw XML.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetBusinessProcessesResponse : ARCResponse
    {
        public BusinessProcessListResponse getBusinessProcessListResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getBusinessProcessListResponse = (BusinessProcessListResponse)deserializeFromXmlString(p_xmlResponse, typeof(BusinessProcessListResponse));
        }
    }
}
