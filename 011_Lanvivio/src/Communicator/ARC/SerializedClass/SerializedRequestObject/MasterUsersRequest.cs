/*
 * Builds masterUsersRequest, with each email address from emailds written as an emailId element
 * inside an emailIds wrapper.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("masterUsersRequest")]
    public class MasterUsersRequest
    {
        [XmlArray("emailIds")]
        [XmlArrayItem("emailId", typeof(string))]
        public string[] emailds;
    }
}
