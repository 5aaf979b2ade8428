/*
 * The reply XML is deserialized into an InvestorAllocationCreateResponse rather than a tranche
 * type and stored in the public field; the cast throws if the helper returns another type.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateTrancheAllocationResponse : ARCResponse
    {
        public InvestorAllocationCreateResponse createInvestorAllocationResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createInvestorAllocationResponse = (InvestorAllocationCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(InvestorAllocationCreateResponse));
        }
    }
}
