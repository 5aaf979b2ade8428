/*
 * Deserializes a deal update reply into a DealUpdateResponse held in the public field; each
 * processing call overwrites the earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateDealResponse : ARCResponse
    {
        public DealUpdateResponse updateDealResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            updateDealResponse = (DealUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(DealUpdateResponse));
        }
    }
}
