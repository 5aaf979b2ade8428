/*
 * Deserializes a tranche-allocation reply string into a TrancheAllocationGetResponse, stored in
 * getTrancheAllocationResponse after processResponseXML has handled the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTrancheAllocationResponse : ARCResponse
    {
        public TrancheAllocationGetResponse getTrancheAllocationResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getTrancheAllocationResponse = (TrancheAllocationGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheAllocationGetResponse));
        }
    }
}
