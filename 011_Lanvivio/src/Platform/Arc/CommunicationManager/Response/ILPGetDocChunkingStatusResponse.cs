using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Wraps the state of a closed chunked upload: the request status ("C" when complete), and the
    /// document id or the error the server reports.
    /// </summary>
    public class ILPGetDocChunkingStatusResponse : ARCResponse
    {
        public GetDocChunkingStatusSerializedResponse geDocChunkingStatusSerializedResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            geDocChunkingStatusSerializedResponse = (GetDocChunkingStatusSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(GetDocChunkingStatusSerializedResponse));
        }
    }

    [Serializable]
    [XmlRoot("fileChunkRequestStatusResponse")]
    public class GetDocChunkingStatusSerializedResponse
    {
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlElement("requestStatus")]
        public string RequestStatus { get; set; }

        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }

        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
