using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Wraps the reply to one uploaded chunk; only the status is returned.
    /// </summary>
    public class ILPUploadDocChunkRespose : ARCResponse
    {
        public UploadDocChunkSerializedResponse uploadDocChunkSerializedResponse;

        /// <summary>
        /// How long the chunk took to send, for the upload rate.
        /// </summary>
        public TimeSpan TimeElapsed { get; set; }

        public override void processResponseXML(string p_xmlResponse)
        {
            uploadDocChunkSerializedResponse = (UploadDocChunkSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(UploadDocChunkSerializedResponse));
        }
    }

    [Serializable]
    [XmlRoot("xmlResponse")]
    public class UploadDocChunkSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }
    }
}
