/*
 * Deserializes the reply to a tranche detail create call into a TrancheDetailCreateResponse and
 * stores it in the public field, replacing any earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateTrancheDetailResponse : ARCResponse
    {
        public TrancheDetailCreateResponse createTrancheDetailResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createTrancheDetailResponse =(TrancheDetailCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheDetailCreateResponse));
        }
    }
}
