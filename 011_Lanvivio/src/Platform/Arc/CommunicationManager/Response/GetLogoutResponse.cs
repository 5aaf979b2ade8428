/*
 * Deserializes a logout reply into a LogoutResponse held in the public logoutResponse field; each
 * processing call replaces the earlier value.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetLogoutResponse : ARCResponse
    {
        public LogoutResponse logoutResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            logoutResponse = (LogoutResponse)deserializeFromXmlString(p_xmlResponse, typeof(LogoutResponse));
            
        }
    }
}
