/*
 * Deserializes a delete reply into a DeleteContainedResponse stored in m_deleteResponse, then
 * hands the same raw XML string to the inherited Writexml.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class ContentDeleteResponse : ARCResponse
    {
        public DeleteContainedResponse m_deleteResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_deleteResponse = (DeleteContainedResponse)deserializeFromXmlString(p_xmlResponse, typeof(DeleteContainedResponse));
            Writexml(p_xmlResponse);
        }


    }

}
