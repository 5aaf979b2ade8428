/*
 * Shapes the workspaceDocumentRequest XML: the listed workspace ids inside workspaceIdList, a
 * document type, and a fromDate and toDate range.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized WorkspaceDocumentRequest.
    /// </summary>
    [Serializable]
    [XmlRoot("workspaceDocumentRequest")]
    public class WorkspaceDocumentRequest
    {
        [XmlArray("workspaceIdList"), XmlArrayItem("workspaceId")]
        public string[] WorkspaceId { get; set; }

        [XmlElement("documentType")]
        public string DocumentType { get; set; }

        /// <summary>
        /// FromDate and ToDate are longs, so both are always written, as 0 when never set.
        /// </summary>
        [XmlElement("fromDate")]
        public long FromDate { get; set; }

        [XmlElement("toDate")]
        public long ToDate { get; set; }
    }
}
