/*
 * Maps the chunkedFileDetailsResponse XML, which reports the chunks of a file the service already
 * holds. The root carries a status element and chunkedFileDetails. chunkedFileDetails pairs the
 * file's crc and chunk count with a list of chunks, each giving its number, size and last-modified
 * date. XmlSerializer fills these types through their public properties, using the element names
 * in the attributes. A missing element leaves its property at the field's starting value.
 */
namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    using System.Xml;
    using System.Xml.Serialization;
    using SerializedClass;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;

    [XmlRoot("chunkedFileDetailsResponse")]
    public class UploadedDocumentChunksInfoResponseData
    {
        Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status _status;

        [XmlElement("status")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status status
        {
            get { return _status; }
            set { _status = value; }
        }
        private ChunkedDocumentDetails _chunkedFileDetails;

        /// <summary>
        /// Holds the chunkedFileDetails XML node - chunkedFileInfo & list of all the chunks uploaded
        /// sample XML - 
        /// <chunkedFileDetails>
        ///    <fileInfo>
        ///       <crc>11887831</crc>
        ///        <numberOfChunks>48</numberOfChunks>
        ///    </fileInfo>
        ///    <chunks>
        ///        <chunk>
        ///        <number>0</number>
        ///        <size>5242880</size>
        ///     </chunk>
        ///      <chunk>
        ///        <number>1</number>
        /// .......
        ///    </chunks>
        ///  </chunkedFileDetails>
        /// </summary>
        [XmlElement("chunkedFileDetails")]
        public ChunkedDocumentDetails ChunkedFileDetails
        {
            get { return _chunkedFileDetails; }
            set { _chunkedFileDetails = value; }
        }
    }

    public class ChunkedDocumentDetails
    {
        private ChunkedDocument _fileInfo;

        [XmlElement("fileInfo")]
        public ChunkedDocument FileInfo
        {
            get { return _fileInfo; }
            set { _fileInfo = value; }
        }

        private FileChunks _chunksList;

        [XmlElement("chunks")]
        public FileChunks FileChunks
        {
            get { return _chunksList; }
            set { _chunksList = value; }
        }
    }

    /// <summary>
    /// This ChunkedDocument is a separate type in another namespace from the request-side one. Here
    /// crc and numberOfChunks are strings, so callers must parse them, and they read as empty
    /// rather than null when the element is missing.
    /// </summary>
    public class ChunkedDocument
    {
        private string _crc = string.Empty;

        [XmlElement("crc")]
        public string CRC
        {
            get { return _crc; }
            set { _crc = value; }
        }

        private string _numberOfChunks = string.Empty;

        [XmlElement("numberOfChunks")]
        public string NumberOfChunks
        {
            get { return _numberOfChunks; }
            set { _numberOfChunks = value; }
        }
    }

    public class FileChunks
    {
        private DocumentChunkInfo[] _chunks;

        /// <summary>
        /// The array has no wrapper of its own, so each chunk element directly under chunks becomes
        /// one entry.
        /// </summary>
        [XmlElement("chunk")]
        public DocumentChunkInfo[] Chunks
        {
            get { return _chunks; }
            set { _chunks = value; }
        }
    }

    public class DocumentChunkInfo
    {
        private int _number;

        /// <summary>
        /// Number is the chunk's position in the file, and the sample list starts at 0.
        /// </summary>
        [XmlElement("number")]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        private long _size;

        /// <summary>
        /// Size is a long, so a chunk over int's range still parses; a non-numeric number or size
        /// makes deserialization fail.
        /// </summary>
        [XmlElement("size")]
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// The date and time arrive as separate elements of a shared platform type, as the sample
        /// below shows, rather than as a single DateTime.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn _lastModifiedOn;

        /// <summary>
        /// Holds the date on which a chunk on https was modified. 
        /// sample XML - 
        /// <lastModifiedOn>
        ///    <date>03-03-2017</date>
        ///     <time>23:00</time>
        /// </lastModifiedOn>
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.lastModifiedOn LastModifiedOn
        {
            get { return _lastModifiedOn; }
            set { _lastModifiedOn = value; }
        }
    }
}
