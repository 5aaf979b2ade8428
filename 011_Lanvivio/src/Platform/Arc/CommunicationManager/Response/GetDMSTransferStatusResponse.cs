/*
 * Deserializes a transfer status reply into a DMSTransferStatusResponse; despite its name, the
 * SerializedDMSUserResponse field holds that status object, not a user.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDMSTransferStatusResponse : ARCResponse
    {
        public DMSTransferStatusResponse SerializedDMSUserResponse;
        public override void processResponseXML(string xmlResponse)
        {
            SerializedDMSUserResponse = (DMSTransferStatusResponse)deserializeFromXmlString(xmlResponse, typeof(DMSTransferStatusResponse));
        }
    }
}
