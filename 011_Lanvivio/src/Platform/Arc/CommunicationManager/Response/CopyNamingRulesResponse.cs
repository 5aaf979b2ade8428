/*
 * Deserializes a naming-rule copy reply string into a CopyNamingRuleResponse and stores it in
 * copyNamingRuleResponse when processResponseXML is called.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CopyNamingRulesResponse : ARCResponse
    {
        public CopyNamingRuleResponse copyNamingRuleResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            copyNamingRuleResponse = (CopyNamingRuleResponse)deserializeFromXmlString(p_xmlResponse, typeof(CopyNamingRuleResponse));
        }
    }
}
