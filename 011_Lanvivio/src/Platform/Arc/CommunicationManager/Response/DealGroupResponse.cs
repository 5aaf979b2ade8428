/*
 * Deserializes a deal group reply into the GetDealGroupResponse type and keeps it in the public
 * getDealGroupResponse field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DealGroupResponse : ARCResponse
    {
        public GetDealGroupResponse getDealGroupResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getDealGroupResponse = (GetDealGroupResponse)deserializeFromXmlString(p_xmlResponse, typeof(GetDealGroupResponse));
        }
    }
}
