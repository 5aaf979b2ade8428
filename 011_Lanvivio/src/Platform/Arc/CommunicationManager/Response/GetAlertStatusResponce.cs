/*
 * Response wrapper that turns alert-status XML into a GetDocumentAlertsStatusResponse kept in a
 * public field.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetAlertStatusResponce.
    /// </summary>
    public class GetAlertStatusResponce : ARCResponse
    {
        public GetDocumentAlertsStatusResponse getAlertStatusResponce;
        public override void processResponseXML(string p_xmlResponse)
        {
            // Holds null until this method runs; a result of another type makes the cast throw.
            getAlertStatusResponce = (GetDocumentAlertsStatusResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(GetDocumentAlertsStatusResponse));
        }
    }
}
