/*
 * Response wrapper that deserializes XML into a SerializedGetSSOPartnerIdpIdResponse and keeps it
 * in a public field, null until processResponseXML runs.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetSSOPartnerIdpIdResponse : ARCResponse
    {
        public SerializedGetSSOPartnerIdpIdResponse serializedGetSSOPartnerIdpIdResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            serializedGetSSOPartnerIdpIdResponse = (SerializedGetSSOPartnerIdpIdResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(SerializedGetSSOPartnerIdpIdResponse));
        }
    }
}
