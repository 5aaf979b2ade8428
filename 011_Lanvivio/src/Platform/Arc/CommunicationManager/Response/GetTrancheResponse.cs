/*
 * Deserializes a tranche reply into a TrancheGetResponse held in the public getTrancheResponse
 * field; each call overwrites the earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTrancheResponse : ARCResponse
    {
        public TrancheGetResponse getTrancheResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            getTrancheResponse = (TrancheGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheGetResponse));
        }
    }
}
