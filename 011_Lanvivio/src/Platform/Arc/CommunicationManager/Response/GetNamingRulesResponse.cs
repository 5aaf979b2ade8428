/*
 * Deserializes a naming-rules reply string into a NamingRulesResponse, stored in
 * namingRulesResponse after processResponseXML has handled the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetNamingRulesResponse : ARCResponse
    {
        public NamingRulesResponse namingRulesResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            namingRulesResponse = (NamingRulesResponse)deserializeFromXmlString(p_xmlResponse, typeof(NamingRulesResponse));
        }
    }
}
