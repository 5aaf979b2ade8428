/*
 * Turns the XML reply to the end-of-chunking request into an EndChunkingSerializedResponse:
 * processResponseXML deserializes the whole string and keeps the result in a public field for
 * callers to read.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Wraps the reply to the request that closes a chunked upload.
    /// </summary>
    public class ILPEndDocChunkingResponse : ARCResponse
    {
        public EndChunkingSerializedResponse endChunkingSerializedResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            // Each call overwrites any earlier result, so callers should read the field only after
            // this has run.
            endChunkingSerializedResponse = (EndChunkingSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(EndChunkingSerializedResponse));
        }
    }

    [Serializable]
    [XmlRoot("fileChunkJobResponse")]
    public class EndChunkingSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlElement("chunkRequestId")]
        public string ChunkRequestId { get; set; }
    }
}
