/*
 * Deserializes the reply to a tranche allocation delete call into a
 * TrancheAllocationsDeleteResponse and stores it in the public field, replacing any earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteTrancheAllocationsResponse : ARCResponse
    {
        public TrancheAllocationsDeleteResponse deleteTrancheAllocationsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            deleteTrancheAllocationsResponse = (TrancheAllocationsDeleteResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheAllocationsDeleteResponse));
        }
    }
}
