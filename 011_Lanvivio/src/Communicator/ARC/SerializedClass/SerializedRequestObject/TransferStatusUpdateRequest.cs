/*
 * Builds the transferStatusUpdateRequest XML, which holds one transferStatus element filled from
 * an XMLTransferStatus with deal, version, status, error and message-type values, all as strings.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [Serializable]
    [XmlRoot("transferStatusUpdateRequest")]
    public class TransferStatusUpdateRequest
    {
        [XmlElement("transferStatus")]
        public XMLTransferStatus XmlTransferStatus { get; set; }
    }

    [Serializable]
    public class XMLTransferStatus
    {
        [XmlElement("dealId")]
        public string DealId { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        /// <summary>
        /// The inner class and this string share the element name, so the status text appears as a
        /// transferStatus element nested inside the outer transferStatus element.
        /// </summary>
        [XmlElement("transferStatus")]
        public string TransferStatus { get; set; }

        [XmlElement("error")]
        public string Error { get; set; }

        [XmlElement("transferStatusId")]
        public string TransferStatusId { get; set; }

        [XmlElement("dealGroupId")]
        public string DealGroupId { get; set; }

        [XmlElement("transferMessageType")]
        public string TransferMessageType { get; set; }
    }
}
