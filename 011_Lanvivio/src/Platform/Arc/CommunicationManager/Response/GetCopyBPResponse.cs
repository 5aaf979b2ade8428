/*
 * Deserializes a reply string into a CopyBPResponse, stored in copyBPResponse each time
 * processResponseXML runs on the raw XML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCopyBPResponse : ARCResponse
    {
        public CopyBPResponse copyBPResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            copyBPResponse = (CopyBPResponse)deserializeFromXmlString(p_xmlResponse, typeof(CopyBPResponse));
        }
    }
}
