/*
 * Request body for one uploaded chunk, serialized under the createChunkRequest root with two int
 * elements, crc and chunkNumber; both are 0 unless set.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Lanvivio.Communicator.ARC.SerializedObjects
{
    #region request objects
    [XmlRoot("createChunkRequest")]
    public class CreateDocumentChunkRequest
    {
        private int _crc;
        private int _chunkNumber;

        [XmlElement("crc")]
        public int crc
        {
            get { return _crc; }
            set { _crc = value; }
        }

        [XmlElement("chunkNumber")]
        public int chunkNumber
        {
            get { return _chunkNumber; }
            set { _chunkNumber = value; }
        }
    }
    #endregion 

}
