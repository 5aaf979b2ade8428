/*
 * Deserializes a category reply into a QnACategoryResponse held in qnaCategoryResponse, then
 * passes the same raw XML string to the inherited Writexml.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetQnACategoryResponse : ARCResponse
    {
        public QnACategoryResponse qnaCategoryResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            qnaCategoryResponse = (QnACategoryResponse)deserializeFromXmlString(p_xmlResponse, typeof(QnACategoryResponse));
            Writexml(p_xmlResponse);
        }
    }
}
