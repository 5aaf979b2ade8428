/*
 * Reads a documentAlertsResponse reply into a status and a list of documents whose alerts failed,
 * each with its document id and the recipients that failed. Both lists use XmlArray with
 * XmlArrayItem, so items are expected inside wrapper elements (failedDocumentAlerts,
 * failedRecipients), not directly under their parent.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("documentAlertsResponse")]
    public class GetSendAlertResponce
    {
        private status m_status;
        private FailedDocumentAlert[] m_failedDocAlerts;
        
        [XmlElement("status")]
        public status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }

        [XmlArray("failedDocumentAlerts")]
        [XmlArrayItem("failedDocumentAlert")]
        public FailedDocumentAlert[] failedDocumentAlerts
        {
            get
            {
                return m_failedDocAlerts;
            }
            set
            {
                m_failedDocAlerts = value;
            }
        }
    }

    [Serializable()]
    public class FailedDocumentAlert
    {
        private string documentId;
        [XmlElement("documentId")]
        public string DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        /// <summary>
        /// A public field rather than a property. XmlSerializer maps it the same way, turning each
        /// alertRecipient inside failedRecipients into one array entry.
        /// </summary>
        [XmlArray("failedRecipients")]
        [XmlArrayItem("alertRecipient")]
        public alertRecipient[] alertRecipients;
    }
}
