/*
 * Deserializes the reply to a transfer status update into a TransferStatusResponse and stores it
 * in the public field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateTransferStatusResponse : ARCResponse
    {
        public TransferStatusResponse updateTransferStatusResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            updateTransferStatusResponse=(TransferStatusResponse)deserializeFromXmlString(p_xmlResponse, typeof(TransferStatusResponse));
        }
    }
}
