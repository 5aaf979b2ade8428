/*
 * Response object for a chunk upload. processResponseXML deserializes the reply XML into a
 * CreateDocumentChunkResponse held in the public responseData field, which is null until
 * processResponseXML runs.
 */
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Communicator.ARC.Response
{
    using Lanvivio.Platform.Arc.CommunicationManager;

    public class ChunkCreateDetailResponse : ARCResponse
    {
        public CreateDocumentChunkResponse responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (CreateDocumentChunkResponse)deserializeFromXmlString(p_xmlResponse, typeof(CreateDocumentChunkResponse));
        }
    }
}
