/*
 * Deserializes the XML reply to a CRM organization create call into a
 * CrmOrganizationCreateResponse and keeps it in a public field that callers read after processing.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateCrmOrganizationResponse : ARCResponse
    {
        public CrmOrganizationCreateResponse createCrmOrganizationResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            createCrmOrganizationResponse = (CrmOrganizationCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmOrganizationCreateResponse));
        }
    }
}
