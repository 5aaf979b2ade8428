/*
 * Serializes a list of document ids for a document alert status query.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("documentAlertsStatusRequest", Namespace = "", IsNullable = false)]
    public class DocumentAlertsStatusGetRequest
    {
        /// <summary>
        /// Each id becomes its own id element inside one documentIds wrapper.
        /// </summary>
        [XmlArray("documentIds")]
        [XmlArrayItem("id")]
        public string[] DocumentIds { get; set; }

    }        
}
