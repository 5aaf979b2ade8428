/*
 * Deserializes the XML reply to a commentary create call into a CommentaryCreateResponse and keeps
 * it in a public field for callers to read afterwards.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{

    public class CreateCommentaryResponse : ARCResponse
    {
        public CommentaryCreateResponse createCommentaryResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createCommentaryResponse = (CommentaryCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(CommentaryCreateResponse));
        }

    }
}
