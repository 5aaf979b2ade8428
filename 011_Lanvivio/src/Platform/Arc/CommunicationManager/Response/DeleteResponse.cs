/*
 * Deserializes a delete reply string into a DeleteContainedResponse kept in m_deleteResponse.
 * Unlike ContentDeleteResponse, it does not call Writexml.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DeleteResponse : ARCResponse
    {
        public DeleteContainedResponse m_deleteResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_deleteResponse = (DeleteContainedResponse)deserializeFromXmlString(p_xmlResponse, typeof(DeleteContainedResponse));
        }
    }
}
