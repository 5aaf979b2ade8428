/*
 * Deserializes a CRM contact list reply into a CrmContactListGetResponse and stores it in the
 * public field, replacing any value from an earlier call.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCrmContactResponse : ARCResponse
    {
        public CrmContactListGetResponse getCrmContactListGetResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getCrmContactListGetResponse = (CrmContactListGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmContactListGetResponse));
        }

    }
}
