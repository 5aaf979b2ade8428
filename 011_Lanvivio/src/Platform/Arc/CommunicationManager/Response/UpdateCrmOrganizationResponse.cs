/*
 * Deserializes the reply to a CRM organization update call into a CrmOrganizationUpdateResponse
 * and stores it in the public field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateCrmOrganizationResponse : ARCResponse
    {
        public CrmOrganizationUpdateResponse updateCrmOrganizationResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            updateCrmOrganizationResponse = (CrmOrganizationUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmOrganizationUpdateResponse));
        }
    }
}
