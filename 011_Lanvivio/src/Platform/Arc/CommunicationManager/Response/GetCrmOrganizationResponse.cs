/*
 * Deserializes a CRM organization list reply into a CrmOrganizationListGetResponse and stores it
 * in the public field, replacing any value from an earlier call.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCrmOrganizationResponse : ARCResponse
    {
        public CrmOrganizationListGetResponse getCrmOrganizationListResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getCrmOrganizationListResponse = (CrmOrganizationListGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmOrganizationListGetResponse));
        }
    }
}
