using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Wraps the reply to the request that opens a chunked upload; it carries the id the chunks
    /// are sent under.
    /// </summary>
    public class ILPStartDocChunkingResponse : ARCResponse
    {
        public StartChunkingSerializedResponse startChunkingSerializedResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            startChunkingSerializedResponse = (StartChunkingSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(StartChunkingSerializedResponse));
        }
    }

    [Serializable]
    [XmlRoot("fileChunkJobResponse")]
    public class StartChunkingSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlElement("chunkRequestId")]
        public string ChunkRequestId { get; set; }
    }
}
