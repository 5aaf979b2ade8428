/*
 * Serializes under a <folderTreeCreateRequest> root rather than the class name. Its top-level
 * folderNode entries appear as repeated <folderNode> elements, and each carries its own children,
 * so the whole tree is written from here.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject
{
    [XmlRootAttribute("folderTreeCreateRequest")]
    public class folderTreeRequestRootNode
    {
        private List<folderNode> folderNode = new List<folderNode>();

        /// <summary>
        /// Gets or sets FolderNode
        /// </summary>
        [XmlElement("folderNode")]
        public List<folderNode> FolderNode
        {
            get
            {
                return folderNode;
            }
            set
            {
                folderNode = value;
            }
        }

    }
}
