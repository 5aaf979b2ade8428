/*
 * Builds the createFileChunkingRequest body that opens a chunked upload, made of a document part
 * with name, extension, parent and optional id and version, and a chunkingInfo part with the chunk
 * count and an optional CRC. The ShouldSerialize methods drop elements the server should not see:
 * id and version when null, crc when zero.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("createFileChunkingRequest", Namespace = "", IsNullable = false)]
    public class StartDocumentChunkingRequest
    {
        private ChunkedDocument _docInfo;
        private ChunkingInfo _chunkingInfo;

        [XmlElement("document")]
        public ChunkedDocument docInfo
        {
            get
            {
                return _docInfo;
            }
            set
            {
                _docInfo = value;
            }
        }

        [XmlElement("chunkingInfo")]
        public ChunkingInfo chunkingInfo
        {
            get
            {
                return _chunkingInfo;
            }
            set
            {
                _chunkingInfo = value;
            }
        }
    }

    public class ChunkedDocument
    {
        /// <summary>
        /// name, extension and parentId start as empty strings, so they are written as empty
        /// elements when unset, while id and version start null and are omitted until assigned.
        /// </summary>
        private string _name = string.Empty;
        private string _extension = string.Empty;
        private string _parentId = string.Empty;
        private string _id = null;
        private string _version = null;

        [XmlElement("name")]
        public string name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        [XmlElement("extension")]
        public string extension
        {
            get
            {
                return _extension;
            }

            set
            {
                _extension = value;
            }
        }

        [XmlElement("parentId")]
        public string parentId
        {
            get
            {
                return _parentId;
            }

            set
            {
                _parentId = value;
            }
        }

        [XmlElement("id")]
        public string id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        [XmlElement("version")]
        public string version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        /// <summary>
        /// The XmlSerializer links ShouldSerialize plus the exact property name to that property;
        /// renaming a property without renaming its method silently drops this check.
        /// </summary>
        public bool ShouldSerializeid()
        {
            // Only null hides the id; an empty string still produces an empty id element.
            if (_id == null)
                return false;
            else
                return true;
        }

        public bool ShouldSerializeversion()
        {
            if (_version == null)
                return false;
            else
                return true;
        }
    }

    public class ChunkingInfo
    {
        /// <summary>
        /// numberOfChunks has no ShouldSerialize method, so it is always written, even as 0.
        /// </summary>
        private int _numberOfChunks;
        private uint _crc;

        [XmlElement("numberOfChunks")]
        public int numberOfChunks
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

        [XmlElement("crc")]
        public uint crc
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

        /// <summary>
        /// A CRC of 0 is treated as absent: with numberOfChunks 4 and crc 0 only numberOfChunks is
        /// written, while crc 12345 writes both elements.
        /// </summary>
        public bool ShouldSerializecrc()
        {
            if (_crc == 0) return false;
            else
                return true;
        }
    }
}
