/*
 * Deserializes the reply to a tranche detail update call into a TrancheDetailUpdateResponse and
 * stores it in the public field, replacing any earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateTrancheDetailResponse : ARCResponse
    {
        public TrancheDetailUpdateResponse updateTrancheDetailResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            updateTrancheDetailResponse = (TrancheDetailUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheDetailUpdateResponse));
        }
    }
}
