using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse
{
    /// <summary>
    /// Class that represents structure of serialized folder update response.
    /// </summary>
    [XmlRoot("folderUpdateResponse")]
    public class FolderUpdateResponse
    {
        /// <summary>
        /// This property specifies folder update response's status .
        /// </summary>
        private status m_status;
        /// <summary>
        /// The status element reports the outcome of the whole folder update. Check it before
        /// reading the folder entries.
        /// </summary>
        [XmlElement("status")]
        public status Status
        {
            set { m_status = value; }
            get { return m_status; }
        }

        /// <summary>
        /// This property specifies folderpartial object of type folderPartial.
        /// </summary>
        private folderPartial[] m_folderPartial;
        /// <summary>
        /// XmlElement without a wrapper means repeated "folderPartial" elements sit directly under
        /// the root. When there are none, the array stays null rather than empty.
        /// </summary>
        [XmlElement("folderPartial")]
        public folderPartial[] FolderPartial
        {
            set { m_folderPartial = value; }
            get { return m_folderPartial; }
        }

    }//End of Class

}//End of namespace
