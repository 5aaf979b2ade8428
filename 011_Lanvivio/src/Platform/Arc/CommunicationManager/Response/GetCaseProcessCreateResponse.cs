/*
 * Deserializes a case-process creation reply string into a CaseProcessCreateResponse, stored in
 * caseProcessCreateResponse after processResponseXML handles the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCaseProcessCreateResponse : ARCResponse
    {
        public CaseProcessCreateResponse caseProcessCreateResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            caseProcessCreateResponse = (CaseProcessCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CaseProcessCreateResponse));
        }

    }
}
