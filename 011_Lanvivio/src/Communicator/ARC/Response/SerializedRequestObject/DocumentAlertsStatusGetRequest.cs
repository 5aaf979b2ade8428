/*
 * XML shape for requesting document alert statuses: a documentIds element holding one id element
 * per entry.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;

    [XmlRoot("documentAlertsStatusRequest")]
    public class DocumentAlertsStatusGetRequest
    {
        [XmlArray("documentIds")]
        [XmlArrayItem("id")]
        public string[] DocumentIds { get; set; }
    }
}
