/*
 * Receives the chunkedFileDetailsResponse describing a chunked file on the server: an overall
 * status and a chunkedFileDetails block. That block holds fileInfo, with the file's CRC and chunk
 * count as strings, and a chunks list whose chunk entries give each chunk's number, byte size and
 * last modification time.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using System.IO;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    [XmlRootAttribute("chunkedFileDetailsResponse", Namespace = "", IsNullable = false)]
    public class UploadedDocumentChunksInfoResponseData
    {
        private CommonSerializeClass.status _status;
        private ChunkedDocumentDetails _chunkedFileDetails;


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

        [XmlElement("chunkedFileDetails")]
        public ChunkedDocumentDetails ChunkedFileDetails
        {
            get
            {
                return _chunkedFileDetails;
            }
            set
            {
                _chunkedFileDetails = value;
            }
        }

    }

    /// <summary>
    /// Both parts are optional in the reply; a missing fileInfo or chunks element leaves the
    /// property null.
    /// </summary>
    public class ChunkedDocumentDetails
    {
        /// <summary>
        /// ChunkedDocument here resolves to the class declared below in this namespace, since a
        /// type in the enclosing namespace takes precedence over imported ones; it is not the
        /// request-side ChunkedDocument with name and extension.
        /// </summary>
        private ChunkedDocument _fileInfo;
        private FileChunks _chunksList;

        [XmlElement("fileInfo")]
        public ChunkedDocument FileInfo
        {
            get
            {
                return _fileInfo;
            }
            set
            {
                _fileInfo = value;
            }
        }

        [XmlElement("chunks")]
        public FileChunks FileChunks
        {
            get
            {
                return _chunksList;
            }
            set
            {
                _chunksList = value;
            }
        }

    }
    public class ChunkedDocument
    {
        /// <summary>
        /// CRC and chunk count stay strings, defaulting to empty text when the reply omits them, so
        /// callers parse them, for example "4" to 4.
        /// </summary>
        private string _crc = string.Empty;
        private string _numberOfChunks = string.Empty;

        [XmlElement("crc")]
        public string CRC
        {
            get
            {
                return _crc;
            }
            set
            {
                _crc = value;
            }
        }

        [XmlElement("numberOfChunks")]
        public string NumberOfChunks
        {
            get
            {
                return _numberOfChunks;
            }
            set
            {
                _numberOfChunks = value;
            }
        }
    }

    public class FileChunks
    {
        private DocumentChunkInfo[] _chunks;

        /// <summary>
        /// Each chunk element maps to one array entry in reply order, with no wrapper beyond
        /// chunks.
        /// </summary>
        [XmlElement("chunk")]
        public DocumentChunkInfo[] Chunks
        {
            get
            {
                return _chunks;
            }
            set
            {
                _chunks = value;
            }
        }
    }

    public class DocumentChunkInfo
    {
        /// <summary>
        /// number and size are parsed as int and long during deserialization, so text that is not a
        /// valid number makes deserialization fail; size as a long fits chunk sizes above
        /// 2147483647 bytes.
        /// </summary>
        private int _number;
        private long _size;
        private Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn _lastModifiedOn;

        [XmlElement("number")]
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }

        }

        [XmlElement("size")]
        public long Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        /// <summary>
        /// Uses the platform namespace's lastModifiedOn type by its full name.
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn LastModifiedOn
        {
            get
            {
                return _lastModifiedOn;
            }
            set
            {
                _lastModifiedOn = value;
            }
        }

    }
}
