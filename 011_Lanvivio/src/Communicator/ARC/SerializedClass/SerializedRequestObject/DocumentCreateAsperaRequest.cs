/*
 * Builds the documentCreateRequest XML for a batch of documents. The root carries a batch id, a
 * transfer-failure flag and one documentCreate element per entry in m_documentCreateList. Each
 * entry nests its source document id, document, permissions and destination.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure of serialized document create request .
    /// </summary>
    [XmlRoot("documentCreateRequest")]
    public class DocumentCreateAsperaRequest
    {
        private string _batchId;
        [XmlElement("batchId")]
        public string batchId
        {
            set { _batchId = value;}
            get { return _batchId;}
        }

        /// <summary>
        /// Starts as "F", so the flag is written even when never set, and a missing
        /// isFileTransferFailed element leaves it at "F" when reading.
        /// </summary>
        private string _isFileTransferFailed = "F";
        [XmlElement("isFileTransferFailed")]
        public string isFileTransferFailed
        {
            set { _isFileTransferFailed = value; }
            get { return _isFileTransferFailed; }
        }

        /// <summary>
        /// This public field is serialized like a property: its entries appear as repeated
        /// documentCreate elements with no wrapper, and a new request starts with an empty list
        /// rather than null.
        /// </summary>
        [XmlElement("documentCreate")]
        public List<documentCreateAspera> m_documentCreateList = new List<documentCreateAspera>();
    }

    [Serializable]
    public class documentCreateAspera
    {
        private string _sourceDocumentId;
        [XmlElement("sourceDocumentId")]
        public string sourceDocumentId
        {
            set { _sourceDocumentId = value; }
            get { return _sourceDocumentId; }
        }

        [XmlElement("document")]
        public document document;

        /// <summary>
        /// Written under the element name permissions, though it holds a single permission object.
        /// </summary>
        [XmlElement("permissions")]
        public permission Permission
        {
            set { permission = value; }
            get { return permission; }
        }

        private permission permission;

        [XmlElement("destination")]
        public destination destination;
    }
}
