/*
 * Builds the fileUploadStatusRequest body that asks about chunked uploads: Chunks becomes a
 * chunkedFileIdList element holding one chunkedFileId element per id in ChunkId.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("fileUploadStatusRequest", Namespace = "", IsNullable = false)]
    public class EndDocumentChunkingStatusRequest
    {
        private ChunkDocumentUploadsStatus _chunkUploadStatus;


        [XmlElement("chunkedFileIdList")]
        public ChunkDocumentUploadsStatus Chunks
        {
            get
            {
                return _chunkUploadStatus;
            }
            set
            {
                _chunkUploadStatus = value;
            }
        }

    }

    public class ChunkDocumentUploadsStatus
    {
        private string[] _chunkId;

        /// <summary>
        /// XmlElement on the array writes the ids directly under chunkedFileIdList with no extra
        /// wrapper; a null array leaves that element empty.
        /// </summary>
        [XmlElement("chunkedFileId")]
        public string[] ChunkId
        {
            get
            {
                return _chunkId;
            }
            set
            {
                _chunkId = value;
            }
        }
    }
}
