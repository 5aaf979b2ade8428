/*
 * Receives the createFileChunkingResponse that reports the id of a newly opened chunked upload.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    [XmlRootAttribute("createFileChunkingResponse", Namespace = "", IsNullable = false)]
    public class CreateDocumentChunkingResponse
    {
        /// <summary>
        /// Starts as an empty string, so a reply without chunkedFileId yields empty text rather
        /// than null.
        /// </summary>
        private string _chunkedFileId = string.Empty;

        [XmlElement("chunkedFileId")]
        public string chunkedFileId
        {
            get
            {
                return _chunkedFileId;
            }

            set
            {
                _chunkedFileId = value;
            }
        }
    }
}
