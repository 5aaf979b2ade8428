/*
 * Deserializes a DMS user reply into a DMSUserResponse and stores it in the public
 * SerializedDMSUserResponse field, replacing any earlier value.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDMSUserResponse : ARCResponse
    {
        public DMSUserResponse SerializedDMSUserResponse;
        public override void processResponseXML(string xmlResponse)
        {

            SerializedDMSUserResponse=(DMSUserResponse)deserializeFromXmlString(xmlResponse, typeof(DMSUserResponse));

        }
    }
}
