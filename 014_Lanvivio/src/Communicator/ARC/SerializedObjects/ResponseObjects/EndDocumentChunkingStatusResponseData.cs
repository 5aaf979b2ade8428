/*
 * Receives the fileStatusResponse listing how chunked uploads ended: an overall status plus one
 * uploadStatus entry per chunked file. Each entry carries the chunked file id, the resulting
 * document id and version, an error code and message, and its own status text, all as strings.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Communicator.ARC.Response;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    [XmlRootAttribute("fileStatusResponse", Namespace = "", IsNullable = false)]
    public class EndDocumentChunkingStatusResponseData
    {
        private CommonSerializeClass.status _status;
        private DocumentChunkUploadStatus[] _uploadStatus;

        [XmlElement("status")]
        public CommonSerializeClass.status status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        /// <summary>
        /// XmlElement on the array means uploadStatus elements sit directly under the root with no
        /// wrapper; three such elements fill an array of length three in reply order.
        /// </summary>
        [XmlElement("uploadStatus")]
        public DocumentChunkUploadStatus[] uploadStatus
        {
            get
            {
                return _uploadStatus;
            }
            set
            {
                _uploadStatus = value;
            }
        }

    }

    /// <summary>
    /// Any field whose element is absent stays null, so callers reading ErrorCode or documentId
    /// need a null check.
    /// </summary>
    public class DocumentChunkUploadStatus
    {
        private string _chunkFileId;
        private string _errorCode;
        private string _errorMessage;
        private string _documentVersion;
        private string _docId;
        private string _status;

        /// <summary>
        /// Uses the same chunkedFileId element name as the status request, which lets a caller
        /// match each entry to an id it asked about.
        /// </summary>
        [XmlElement("chunkedFileId")]
        public string ChunkFileId
        {
            get
            {
                return _chunkFileId;
            }
            set
            {
                _chunkFileId = value;
            }
        }

        [XmlElement("errorCode")]
        public string ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                _errorCode = value;
            }
        }

        [XmlElement("errorMessage")]
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }

        [XmlElement("documentVersion")]
        public string documentVersion
        {
            get
            {
                return _documentVersion;
            }
            set
            {
                _documentVersion = value;
            }
        }

        [XmlElement("documentId")]
        public string documentId
        {
            get
            {
                return _docId;
            }
            set
            {
                _docId = value;
            }
        }

        /// <summary>
        /// Status is read from an element named value, not status; that name is distinct from the
        /// root-level status object.
        /// </summary>
        [XmlElement("value")]
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
    }
}
