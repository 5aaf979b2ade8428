/*
 * Maps a transferStatusResponse root element with XmlSerializer. The three ids and the version are
 * int, so a missing element leaves 0, while text that is not an integer makes deserialization
 * throw; transferStatus and error stay raw strings.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRoot("transferStatusResponse")]
    public class DMSTransferStatusResponse
    {

        [XmlElement("transferStatusId")]
        public int TransferStatusId { get; set; }

        [XmlElement("dealId")]
        public int DealId { get; set; }

        [XmlElement("dealGroupId")]
        public int DealGroupId { get; set; }

        [XmlElement("version")]
        public int Version { get; set; }

        [XmlElement("transferStatus")]
        public string TransferStatus { get; set; }

        [XmlElement("error")]
        public string Error { get; set; }
    }
}
