/*
 * Response shapes for chunked file uploads, each mapped by XmlSerializer from its own root
 * element. One gives the chunked file id, one gives only a status, one gives a status with a list
 * of per-upload entries, and one gives the finished document's id, version, size and hash. All
 * except the first reuse the status class from CommonSerializeClasses.cs for code and message.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    #region ending chunking process
    /// <summary>
    /// The root is fileCreateResponse. documentId, version, fileSize and fileHash are kept as text,
    /// so no size or hash is checked here.
    /// </summary>
    [XmlRoot("fileCreateResponse")]
    public class ChunkingDetailEndResponse
    {
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status _status;

        [XmlElement("documentId")]
        public string documentid;

        [XmlElement("version")]
        public string version;

        [XmlElement("fileSize")]
        public string fileSize;

        [XmlElement("fileHash")]
        public string fileHash;

        [XmlElement("status")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
    #endregion

    #region chunk upload
    /// <summary>
    /// The root is xmlResponse with only a status child. A reply without one leaves status null, so
    /// callers must test for null before reading its code.
    /// </summary>
    [XmlRoot("xmlResponse")]
    public class CreateDocumentChunkResponse
    {
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status _status;

        [XmlElement("status")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status status
        {
            get { return _status; }
            set { _status = value; }
        }

    }
    #endregion

    #region status
    [XmlRoot("fileStatusResponse")]
    public class EndDocumentChunkingStatusResponseData
    {
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status _status;
        private DocumentChunkUploadStatus[] _uploadStatus;

        [XmlElement("status")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// A plain XmlElement on an array gives repeated uploadStatus siblings with no wrapper, and
        /// each one is read into its own DocumentChunkUploadStatus.
        /// </summary>
        [XmlElement("uploadStatus")]
        public DocumentChunkUploadStatus[] uploadStatus
        {
            get { return _uploadStatus; }
            set { _uploadStatus = value; }
        }

    }

    public class DocumentChunkUploadStatus
    {

        private string _chunkFileId;
        private string _errorCode;
        private string _errorMessage;
        private string _documentVersion;
        private string _docId;
        private string _status;

        [XmlElement("chunkedFileId")]
        public string ChunkFileId
        {
            get { return _chunkFileId; }
            set { _chunkFileId = value; }

        }

        [XmlElement("errorCode")]
        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }

        }

        [XmlElement("errorMessage")]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }

        }

        [XmlElement("documentVersion")]
        public string documentVersion
        {
            get { return _documentVersion; }
            set { _documentVersion = value; }
        }

        [XmlElement("documentId")]
        public string documentId
        {
            get { return _docId; }
            set { _docId = value; }
        }

        /// <summary>
        /// Status reads the element named value, not one named status.
        /// </summary>
        [XmlElement("value")]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

    }

    #endregion

    #region createChunkingResponse
    [XmlRoot("createFileChunkingResponse")]
    public class CreateDocumentChunkingResponse
    {
        #region initialization
        /// <summary>
        /// Starts as string.Empty, so it reads back as empty rather than null when chunkedFileId is
        /// missing, and a fresh object still writes the element.
        /// </summary>
        private string _chunkedFileId = string.Empty;
        #endregion

        #region Element attributes
        [XmlElement("chunkedFileId")]
        public string chunkedFileId
        {
            get { return _chunkedFileId; }
            set { _chunkedFileId = value; }
        }
        #endregion
    }
    #endregion
}
