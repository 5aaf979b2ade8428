/*
 * Deserializes the reply to a create call into a GudUserCreateResponse, which is stored in the
 * public field for callers to read once processResponseXML has run.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateGudUserResponse : ARCResponse
    {
        public GudUserCreateResponse createGudUserResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createGudUserResponse=(GudUserCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(GudUserCreateResponse));
        }
    }
}
