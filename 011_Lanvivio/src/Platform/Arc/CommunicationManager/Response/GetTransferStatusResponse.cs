/*
 * Response wrapper that deserializes transfer-status XML into a TransferStatusResponse kept in a
 * public field.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetTransferStatusResponse.
    /// </summary>
    public class GetTransferStatusResponse : ARCResponse
    {
        #region Public Variable

        public TransferStatusResponse getTransferStatusResponse;
        #endregion Public Variable end

        #region Constructor

        #endregion Constructor end
        public override void processResponseXML(string p_xmlResponse)
        {
            // Null until this runs; a result of another type makes the cast throw
            // InvalidCastException.
            this.getTransferStatusResponse = (TransferStatusResponse)deserializeFromXmlString(p_xmlResponse, typeof(TransferStatusResponse));
        }
    }
}
