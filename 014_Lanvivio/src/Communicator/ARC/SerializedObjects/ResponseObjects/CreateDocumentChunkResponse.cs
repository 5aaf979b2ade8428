/*
 * Receives the reply to a single chunk upload, whose root is xmlResponse and whose only mapped
 * content is a status element.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects
{
    [XmlRootAttribute("xmlResponse", Namespace = "", IsNullable = false)]
    public class CreateDocumentChunkResponse
    {
        private CommonSerializeClass.status _status;

        /// <summary>
        /// A reply without status leaves this property null, so callers must check before reading
        /// it.
        /// </summary>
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
