/*
 * Deserializes a case-process reply string into a CaseProcessResponse, kept in caseProcessResponse
 * once processResponseXML has handled the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCaseProcessResponse : ARCResponse
    {
        public CaseProcessResponse caseProcessResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            caseProcessResponse = (CaseProcessResponse)deserializeFromXmlString(p_xmlResponse, typeof(CaseProcessResponse));
        }
    }
}
