/*
 * Maps a transferStatusResponse XML document to a status element plus flat text fields that
 * describe one transfer: its ids, version, state, message type and error.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// This class represents the response object for Transfer status
    /// </summary>
    [XmlRoot("transferStatusResponse")]
    public class TransferStatusResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// From here on every field is kept as a raw string, with no parsing or checking in this
        /// class.
        /// </summary>
        [XmlElement("transferStatusId")]
        public string TransferStatusId { get; set; }

        [XmlElement("dealId")]
        public string DealId { get; set; }

        [XmlElement("dealGroupId")]
        public string DealGroupId { get; set; }

        /// <summary>
        /// A string, so a version like 3 is held as "3" and compared as text, not as a number.
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }

        [XmlElement("transferStatus")]
        public string TransferStatus { get; set; }

        [XmlElement("transferMessageType")]
        public string TransferMessageType { get; set; }

        /// <summary>
        /// Absent from the document, this stays null.
        /// </summary>
        [XmlElement("error")]
        public string Error { get; set; }
        #endregion XmlElement
    }   
}
