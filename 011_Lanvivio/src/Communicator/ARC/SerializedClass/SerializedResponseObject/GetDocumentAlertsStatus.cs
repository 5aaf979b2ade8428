/*
 * Maps a documentAlertsStatusResponse XML document to a status element and a list of per-document
 * alert states. Each state pairs a documentId with its own list of recipient states.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("documentAlertsStatusResponse")]
    public class GetDocumentAlertsStatusResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        [XmlArray("documentAlertsStatus")]
        [XmlArrayItem("documentAlertStatus")]
        public DocumentAlertsStatus[] DocumentAlertsStatus { get; set; }
        #endregion XmlElement
    } 
    #endregion XmlRoot

    /// <summary>
    /// Appears only nested inside documentAlertsStatus, one object for each documentAlertStatus
    /// element.
    /// </summary>
    [Serializable]
    public class DocumentAlertsStatus
    {
        #region XmlArray
        /// <summary>
        /// A public field rather than a property, which the XML serializer reads and writes the
        /// same way.
        /// </summary>
        [XmlArray("alertRecipientsStatus")]
        [XmlArrayItem("alertRecipientStatus")]
        public AlertRecipientsStatus[] AlertRecipientsStatus;
        #endregion XmlArray

        #region XmlElement
        [XmlElement("documentId")]
        public string DocumentId { get; set; } 
        #endregion XmlElement
    }
}
