/*
 * folderUpdateRequest repeats a folder element per array item directly under the root, with an
 * optional permissions element that reuses FolderPermissions. Null members are omitted.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot(ElementName = "folderUpdateRequest", IsNullable = false)]
    public class FolderUpdateRequest
    {
        [XmlElement("folder")]
        public folder[] folders;

        private FolderPermissions m_folderPermissions;

        [XmlElement("permissions")]
        public FolderPermissions Permissions
        {
            get { return m_folderPermissions; }
            set { m_folderPermissions = value; }
        }
    }
}
