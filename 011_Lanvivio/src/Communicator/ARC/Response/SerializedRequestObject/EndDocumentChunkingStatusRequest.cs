namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using ARC.Response.SerializedRequestObject;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds the request XML data to get the status of the document upload or copy being done
    /// after the initial createDocument request went out in async mode
    /// sample XML-
    /// <fileUploadStatusRequest>
    ///     <chunkedFileIdList>
    ///          <chunkedFileId>ID1</chunkedFileId>
    ///           <chunkedFileId>ID2</chunkedFileId>
    ///     </chunkedFileIdList>
    /// </fileUploadStatusRequest>
    /// </summary>
    [XmlRoot("fileUploadStatusRequest")]
    public class EndDocumentChunkingStatusRequest
    {
        private ChunkDocumentUploadsStatus _chunkUploadStatus;

        [XmlElement("chunkedFileIdList")]
        public ChunkDocumentUploadsStatus Chunks
        {
            get { return _chunkUploadStatus; }
            set { _chunkUploadStatus = value; }
        }
    }

    /// <summary>
    /// Each ID becomes its own chunkedFileId element, so several uploads can be checked in one
    /// call; a null array sends an empty list.
    /// </summary>
    public class ChunkDocumentUploadsStatus
    {
        private string[] _chunkId;

        [XmlElement("chunkedFileId")]
        public string[] ChunkId
        {
            get { return _chunkId; }
            set { _chunkId = value; }
        }
    }
}
