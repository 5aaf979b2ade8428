/*
 * Deserializes a pre-download check reply string into a DocumentAssertionState object, stored in
 * the like-named public field after processResponseXML runs.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DownloadDocumentPreCheckResponse : ARCResponse
    {
        public DocumentAssertionState DocumentAssertionState;
        public override void processResponseXML(string p_xmlResponse)
        {
            DocumentAssertionState = (DocumentAssertionState)deserializeFromXmlString(p_xmlResponse, typeof(DocumentAssertionState));
        }
    }
}
