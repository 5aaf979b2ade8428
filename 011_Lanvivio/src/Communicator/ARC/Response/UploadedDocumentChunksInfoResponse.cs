/*
 * Response object for the chunked-file details query. processResponseXML deserializes the reply
 * into an UploadedDocumentChunksInfoResponseData held in the public responseData field.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;

namespace Lanvivio.Communicator.ARC.Response
{
    using Lanvivio.Platform.Arc.CommunicationManager;

    public class UploadedDocumentChunksInfoResponse : ARCResponse
    {
        public UploadedDocumentChunksInfoResponseData responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (UploadedDocumentChunksInfoResponseData)deserializeFromXmlString(p_xmlResponse, typeof(UploadedDocumentChunksInfoResponseData));
        }
    }
}
