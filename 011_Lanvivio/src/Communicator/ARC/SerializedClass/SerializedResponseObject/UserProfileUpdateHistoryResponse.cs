/*
 * Reads a userProfileUpdateHistoryResponse document into a status and a list of profile update
 * history entries, one per userProfileUpdateHistory element.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for getUserProfileUpdateHistory
    /// </summary>
    [XmlRootAttribute("userProfileUpdateHistoryResponse")]
    public class UserProfileUpdateHistoryResponse
    {
        private status m_status;
        private UserProfileUpdateHistory[] userProfileUpdateHistoryList;

        [XmlElement("status")]
        public status Status
        {
            get
            { return m_status; }
            set
            { m_status = value; }
        }

        /// <summary>
        /// Entries come as userProfileUpdateHistory items inside a userProfileUpdateHistoryList
        /// wrapper. A missing wrapper leaves the property null, while an empty one gives an empty
        /// array.
        /// </summary>
        [XmlArray("userProfileUpdateHistoryList")]
        [XmlArrayItem("userProfileUpdateHistory")]
        public UserProfileUpdateHistory[] UserProfileUpdateHistoryList
        {
            get { return userProfileUpdateHistoryList; }
            set { userProfileUpdateHistoryList = value; }
        }
    }
}
