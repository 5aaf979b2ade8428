/*
 * Deserializes a batch-creation reply string into a CreateBatchXMLResponse, kept in
 * createBatchxmlResponse for callers to read after processResponseXML runs.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateBatchResponse : ARCResponse
    {
        public CreateBatchXMLResponse createBatchxmlResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            createBatchxmlResponse = (CreateBatchXMLResponse)deserializeFromXmlString(p_xmlResponse, typeof(CreateBatchXMLResponse));
        }
    }
}
