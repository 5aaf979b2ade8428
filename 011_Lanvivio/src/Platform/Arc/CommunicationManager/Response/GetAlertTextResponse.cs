/*
 * Deserializes an alert-text reply string into an AlertTextResponse, stored in
 * getAlertTextResponse whenever processResponseXML runs on the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetAlertTextResponse : ARCResponse
    {
        public AlertTextResponse getAlertTextResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            getAlertTextResponse = (AlertTextResponse)deserializeFromXmlString(p_xmlResponse, typeof(AlertTextResponse));
        }
    }
}
