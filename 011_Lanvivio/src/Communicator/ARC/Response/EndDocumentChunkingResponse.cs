/*
 * Response object for ending a chunked upload. processResponseXML deserializes the reply into a
 * ChunkingDetailEndResponse stored in responseData, replacing any earlier value on each call.
 */
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;

namespace Lanvivio.Communicator.ARC.Response
{
    using Lanvivio.Platform.Arc.CommunicationManager;

    public class EndDocumentChunkingResponse : ARCResponse
    {
        public ChunkingDetailEndResponse responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (ChunkingDetailEndResponse)deserializeFromXmlString(p_xmlResponse, typeof(ChunkingDetailEndResponse));
        }
    }
}
