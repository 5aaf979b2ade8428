/*
 * XML request body that starts a chunked upload. createFileChunkingRequest holds a document
 * element with name, extension, parent id, and an optional id and version. Beside it sits a
 * chunkingInfo element with the chunk count and a crc. The ShouldSerialize methods follow the
 * XmlSerializer rule for omitting a member: id and version are written only when not null, and crc
 * only when not zero.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;

    [XmlRoot("createFileChunkingRequest")]
    public class StartDocumentChunkingRequest
    {
        private ChunkedDocument _docInfo;

        [XmlElement("document")]
        public ChunkedDocument docInfo
        {
            get { return _docInfo; }
            set { _docInfo = value; }
        }

        private ChunkingInfo _chunkingInfo;

        [XmlElement("chunkingInfo")]
        public ChunkingInfo chunkingInfo
        {
            get { return _chunkingInfo; }
            set { _chunkingInfo = value; }
        }
    }

    public class ChunkedDocument
    {
        /// <summary>
        /// name, extension and parentId start empty rather than null, so they are written, as empty
        /// elements, even when never set.
        /// </summary>
        private string _name = string.Empty;

        [XmlElement("name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _extension = string.Empty;

        [XmlElement("extension")]
        public string extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        private string _parentId = string.Empty;

        [XmlElement("parentId")]
        public string parentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        private string _id;

        [XmlElement("id")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool ShouldSerializeid()
        {
            return _id != null;
        }

        private string _version;

        [XmlElement("version")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        public bool ShouldSerializeversion()
        {
            return _version != null;
        }
    }

    public class ChunkingInfo
    {
        /// <summary>
        /// numberOfChunks has no ShouldSerialize method, so it is always written, as 0 when unset.
        /// </summary>
        private int _numberOfChunks;

        [XmlElement("numberOfChunks")]
        public int numberOfChunks
        {
            get { return _numberOfChunks; }
            set { _numberOfChunks = value; }
        }

        private uint _crc;

        [XmlElement("crc")]
        public uint crc
        {
            get { return _crc; }
            set { _crc = value; }
        }

        /// <summary>
        /// A crc of 0 counts as absent, so a file whose checksum is 0 sends no crc element.
        /// </summary>
        public bool ShouldSerializecrc()
        {
            return _crc != 0;
        }
    }
}
