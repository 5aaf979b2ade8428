/*
 * XML request body for creating a document. It nests documentCreateRequest, then documentCreate,
 * then a single document element whose fields each map to one child element. Every field is a
 * string, so flags and numbers must already be in the text form the service expects. Null fields
 * are left out of the XML.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using Lanvivio.Communicator.ARC.SerializedClass;
    using System.Xml.Serialization;

    [XmlRoot("documentCreateRequest")]
    public class SerializedCreateDocumentRequest
    {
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
        /// <summary>
        /// The m_ field names never reach the XML; the element names come only from the XmlElement
        /// attributes.
        /// </summary>
        [XmlElement("id")]
        public string m_id;

        [XmlElement("name")]
        public string m_name;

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
