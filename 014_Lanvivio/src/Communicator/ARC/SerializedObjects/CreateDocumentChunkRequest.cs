/*
 * Serializes the createChunkRequest body that describes one chunk by its number and CRC.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedObjects;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Communicator.ARC.Response;
namespace Lanvivio.Communicator.ARC.SerializedObjects
{
    [XmlRootAttribute("createChunkRequest", Namespace = "", IsNullable = false)]
    public class CreateDocumentChunkRequest
    {
        /// <summary>
        /// Neither field has a ShouldSerialize method, so both are always written, including a
        /// value of 0; chunk 3 with crc 0 still sends crc as 0.
        /// </summary>
        private int _crc;
        private int _chunkNumber;

        [XmlElement("crc")]
        public int crc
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

        [XmlElement("chunkNumber")]
        public int chunkNumber
        {
            get
            {
                return _chunkNumber;
            }
            set
            {
                _chunkNumber = value;
            }
        }
    }
}
