/*
 * Deserializes a temporary session token reply into a TempSessionTokenGetResponse and keeps it in
 * the public field for callers to read.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetTempSessionTokenResponse : ARCResponse
    {
        public TempSessionTokenGetResponse m_TempSessionTokenGetResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_TempSessionTokenGetResponse = (TempSessionTokenGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(TempSessionTokenGetResponse));
        }
    }
}
