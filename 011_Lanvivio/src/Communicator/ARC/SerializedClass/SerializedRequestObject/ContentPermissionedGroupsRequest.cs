/*
 * Builds folderPermissionsRequest, whose folders element holds one id element per folder id
 * string.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("folderPermissionsRequest")]
    public class ContentPermissionedGroupsRequest
    {
        private PermissionedFolders folders;

        [XmlElement("folders")]
        public PermissionedFolders Folders
        {
            get { return folders; }
            set { folders = value; }
        }
    }

    public class PermissionedFolders
    {
        private string[] id;

        /// <summary>
        /// A null Id array writes no id children, so a set Folders with no ids gives an empty
        /// folders element.
        /// </summary>
        [XmlElement("id")]
        public string[] Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
