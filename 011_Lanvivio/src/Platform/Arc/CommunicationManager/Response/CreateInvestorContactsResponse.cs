/*
 * Despite the investor naming, the XML reply is deserialized into a TrancheContactsCreateResponse,
 * which processResponseXML stores in the public field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateInvestorContactsResponse : ARCResponse
    {
        public TrancheContactsCreateResponse createInvestorContactsResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            createInvestorContactsResponse = (TrancheContactsCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheContactsCreateResponse));
        }
    }
}
