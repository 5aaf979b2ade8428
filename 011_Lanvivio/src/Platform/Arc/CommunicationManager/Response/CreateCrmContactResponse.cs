/*
 * Holds the reply to a CRM contact create call: processResponseXML deserializes the XML into a
 * CrmContactCreateResponse and stores it in the public field.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateCrmContactResponse : ARCResponse
    {
        public CrmContactCreateResponse createCrmContactResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createCrmContactResponse=(CrmContactCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CrmContactCreateResponse));
        }
    }
}
