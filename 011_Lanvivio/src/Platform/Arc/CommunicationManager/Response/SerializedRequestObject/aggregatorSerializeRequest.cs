/*
 * Forms an <aggregatorRequest> root that holds request entries as repeated <request> elements with
 * no wrapper. This lets one document carry several requests.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject
{
    [XmlRootAttribute("aggregatorRequest", IsNullable = false)]
    public class aggregatorSerializeRequest
    {
        private request[] request;

        /// <summary>
        /// Gets or sets Request
        /// </summary>
        [XmlElement("request")]
        public request[] Request
        {
            get
            {
                return this.request;
            }
            set
            {
                this.request = value;
            }
        }
    }
}
