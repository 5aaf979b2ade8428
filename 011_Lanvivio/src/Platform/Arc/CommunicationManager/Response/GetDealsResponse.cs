/*
 * Deserializes a deals list reply into a DealsResponse held in the public getDealResponse field;
 * each call overwrites the earlier value.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDealsResponse : ARCResponse
    {
        public DealsResponse getDealResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            getDealResponse = (DealsResponse)deserializeFromXmlString(p_xmlResponse, typeof(DealsResponse));
        }
    }
}
