/*
 * Deserializes the reply to a CRM contact update call into a CrmContactUpdateResponse and stores
 * it in the public field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateCrmContactResponse : ARCResponse
    {
        public CrmContactUpdateResponse updateCrmContactResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            updateCrmContactResponse = (CrmContactUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmContactUpdateResponse));
        }
    }
}
