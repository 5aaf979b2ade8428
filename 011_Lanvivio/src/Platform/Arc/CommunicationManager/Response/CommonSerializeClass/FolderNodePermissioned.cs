/*
 * Holds a folder node's permission entries for XmlSerializer: each repeated permissionInfo child
 * element becomes one array item, with no wrapping element.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    public class FolderNodePermissioned
    {
        FolderPermissionInfo[] permissionInfo;

        [XmlElement("permissionInfo")]
        public FolderPermissionInfo[] PermissionInfo
        {
            get { return permissionInfo; }
            set { permissionInfo = value; }
        }
    }

}
