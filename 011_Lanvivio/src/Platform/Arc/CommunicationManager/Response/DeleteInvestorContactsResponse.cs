/*
 * Despite the investor naming, the delete reply is deserialized into a
 * TrancheContactsDeleteResponse and stored in the public field, which each call overwrites.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteInvestorContactsResponse : ARCResponse
    {
        public TrancheContactsDeleteResponse deleteInvestorContactsResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            deleteInvestorContactsResponse=(TrancheContactsDeleteResponse)deserializeFromXmlString(p_xmlResponse, typeof(TrancheContactsDeleteResponse));
        }
    }
}
