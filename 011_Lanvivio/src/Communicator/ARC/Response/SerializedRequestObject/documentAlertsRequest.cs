/*
 * XML request body for document alerts: each array entry is written as a sibling documentAlerts
 * element under the root.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System.Xml.Serialization;
    using Lanvivio.Communicator.ARC.SerializedClass;

    [XmlRoot("documentAlertsRequest")]
    public class documentAlertsRequest
    {
        [XmlElement("documentAlerts")]
        public documentAlerts[] documentAlerts;
    }
}
