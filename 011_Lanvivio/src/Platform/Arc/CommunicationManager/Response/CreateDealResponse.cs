/*
 * Deserializes a deal create reply into a DealCreateResponse held in the public field; each
 * processResponseXML call overwrites whatever value was there before.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateDealResponse : ARCResponse
    {
        public DealCreateResponse createDealResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createDealResponse = (DealCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(DealCreateResponse));
        }
    }
}
