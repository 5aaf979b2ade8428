/*
 * Writes userProfileUpdateHistoryRequest with one userProfileUpdateHistoryList wrapper holding a
 * userProfileUpdateHistory child per entry. Two entries therefore give two children inside the
 * single list element.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("userProfileUpdateHistoryRequest")]
    public class UserProfileUpdateHistoryRequest
    {
        private UserProfileUpdateHistory[] userProfileUpdateHistoryList;

        [XmlArray("userProfileUpdateHistoryList")]
        [XmlArrayItem("userProfileUpdateHistory")]
        public UserProfileUpdateHistory[] UserProfileUpdateHistoryList
        {
            get { return userProfileUpdateHistoryList; }
            set { userProfileUpdateHistoryList = value; }
        }
    }
}
