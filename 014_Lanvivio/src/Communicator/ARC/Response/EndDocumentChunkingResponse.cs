/*
 * Parses the reply that closes a chunked upload, storing the deserialized
 * ChunkingDetailEndResponse, with document id, version, size, hash and status, in responseData.
 */
using System.Linq;
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedObjects;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using ResponseObjects = Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;

namespace Lanvivio.Communicator.ARC.Response
{
    /// <summary>
    /// constructs response object from ARC server end chunkeduplaod response
    /// </summary>
    public class EndDocumentChunkingResponse : ARCResponse
    {
        public ResponseObjects.ChunkingDetailEndResponse responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            // The cast needs deserializeFromXmlString to return a ChunkingDetailEndResponse; any
            // other object type raises InvalidCastException and leaves responseData unchanged.
            responseData = (ResponseObjects.ChunkingDetailEndResponse)deserializeFromXmlString(p_xmlResponse, typeof(ResponseObjects.ChunkingDetailEndResponse));
        }
    }
}
