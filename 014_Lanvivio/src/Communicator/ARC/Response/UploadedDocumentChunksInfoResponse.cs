/*
 * Parses the server's description of a chunked file's stored chunks into
 * UploadedDocumentChunksInfoResponseData, giving callers the overall status, the file's CRC and
 * chunk count, and each chunk's number, size and modification time through responseData.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedObjects;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using ResponseObjects = Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;


namespace Lanvivio.Communicator.ARC.Response
{
    public class UploadedDocumentChunksInfoResponse : ARCResponse
    {
        public ResponseObjects.UploadedDocumentChunksInfoResponseData responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (ResponseObjects.UploadedDocumentChunksInfoResponseData)deserializeFromXmlString(p_xmlResponse, typeof(ResponseObjects.UploadedDocumentChunksInfoResponseData));

        }
    }
}
