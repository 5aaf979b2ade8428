/*
 * Maps a folderCreateResponse reply onto a status and one folderPartial element through get/set
 * properties. Without a constructor both start null, and XmlSerializer fills only the elements
 * that appear in the XML.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region DocumentMethod
    [XmlRoot("folderCreateResponse")]
    public class FolderCreateResponse
    {
        private status m_status;
        private folderPartial m_folderPartial;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("folderPartial")]
        public folderPartial FolderPartial
        {
            get { return m_folderPartial; }
            set { m_folderPartial = value; }
        }
    }
    #endregion
}
