/*
 * Defines the XML body of a document creation request, nested as documentCreateRequest,
 * documentCreate and document, with every document property carried as a string element.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    /// <summary>
    /// contains the informtion abut the document to be creted.
    /// </summary>
    [XmlRootAttribute("documentCreateRequest", Namespace = "", IsNullable = false)]
    public class SerializedCreateDocumentRequest
    {
        /// <summary>
        /// A null DocumentCreate leaves the root element with no children, since the serializer
        /// writes no element for a null reference.
        /// </summary>
        [XmlElement("documentCreate")]
        public SerializedDocumentCreate DocumentCreate;        
    }

    public class SerializedDocumentCreate
    {
        [XmlElement("document")]
        public SerializedDocument Document;
    }

    public class SerializedDocument
    {
        [XmlElement("id")]
        public string m_id;

        [XmlElement("name")]
        public string m_name;

        /// <summary>
        /// Flags such as isPrivate, noteRequired and indexingDisabled are plain strings, so the
        /// caller decides the exact text the server receives, for example "true".
        /// </summary>
        [XmlElement("isPrivate")]
        public string m_isPrivate;

        [XmlElement("mimeType")]
        public string m_mimeType;

        [XmlElement("noteRequired")]
        public string m_noteRequired;

        [XmlElement("indexNumber")]
        public string m_indexNumber;     

        [XmlElement("orderNumber")]
        public string m_orderNumber;

        [XmlElement("version")]
        public string m_version;

        [XmlElement("indexingDisabled")]
        public string m_indexingDisabled;

        [XmlElement("parentId")]
        public string m_parentId;

        [XmlElement("note")]
        public string m_note;
      }
}
