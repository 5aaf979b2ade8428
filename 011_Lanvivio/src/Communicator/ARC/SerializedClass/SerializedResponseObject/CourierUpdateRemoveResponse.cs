using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Edit or Remove Courier Account request
    /// </summary>
    [XmlRootAttribute("xmlResponse")]
    public class CourierUpdateRemoveResponse
    {
        /// <summary>
        /// This shares the xmlResponse root with the logout reply, so the root name alone does not
        /// tell the two apart.
        /// </summary>
        private status _status;

        [XmlElement("status")]
        public status Status { get => _status; set => _status = value; }
    }
}
