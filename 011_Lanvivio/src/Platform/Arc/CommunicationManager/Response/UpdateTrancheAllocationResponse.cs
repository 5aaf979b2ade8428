/*
 * Deserializes the reply to a tranche allocation update call into a
 * TrancheAllocationUpdateResponse and stores it in the public field, replacing any earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateTrancheAllocationResponse : ARCResponse
    {
        public TrancheAllocationUpdateResponse updateTrancheAllocatioResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            updateTrancheAllocatioResponse = (TrancheAllocationUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheAllocationUpdateResponse));
        }
    }
}
