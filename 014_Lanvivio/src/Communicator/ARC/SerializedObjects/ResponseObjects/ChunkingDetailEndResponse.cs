/*
 * Receives the fileCreateResponse that ends a chunked upload, exposing the resulting document id,
 * version, file size, file hash and a status object.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    [XmlRootAttribute("fileCreateResponse", Namespace = "", IsNullable = false)]
    public class ChunkingDetailEndResponse
    {
        private CommonSerializeClass.status _status;

        /// <summary>
        /// These are public string fields; an element missing from the reply leaves its field null,
        /// and the size stays text for the caller to parse.
        /// </summary>
        [XmlElement("documentId")]
        public string documentid;

        [XmlElement("version")]
        public string version;

        [XmlElement("fileSize")]
        public string fileSize;

        [XmlElement("fileHash")]
        public string fileHash;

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
    }
}
