/*
 * Models one node in a folder tree for XML: its id, name, parent id, order, note, version, flags,
 * custom fields and permissions, plus its child nodes as a list of the same type. Children appear
 * as repeated <folderNode> elements directly inside the parent, with no wrapper, so XmlSerializer
 * reads and writes a tree of any depth recursively. folderTreeRequestRootNode holds the top-level
 * nodes, and permissions are nested through FolderNodePermissions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable()]
    public class folderNode
    {
        /// <summary>
        /// Starts as an empty list rather than null, so children can be added to a new node
        /// straight away. Setting Foldernode to null drops all children from the output.
        /// </summary>
        List<folderNode> foldernode = new List<folderNode>();
        private string name;
        private string id;
        private string parentID;
        /// <summary>
        /// Flags and numbers such as indexingDisabled and orderNumber are kept as strings. The XML
        /// text passes through unparsed and is not checked here.
        /// </summary>
        private string indexingDisabled;
        private string orderNumber;
        private string note;
        private string versionNumber;
        /// <summary>
        /// Excluded from XML by [XmlIgnore], so this value lives only in memory and is lost in a
        /// round trip through serialization.
        /// </summary>
        private Lanvivio.Common.BusinessObject.ObjectId registeryId;

        /// <summary>
        /// Gets or sets RegisteryId
        /// </summary>
        [XmlIgnore]
        public Lanvivio.Common.BusinessObject.ObjectId RegisteryId
        {
            get
            {
                return registeryId;
            }
            set
            {
                registeryId = value;
            }
        }

        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields customFields;
        /// <summary>
        /// Gets or sets CustomFields
        /// </summary>
        [XmlElement("customFields")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields CustomFields
        {
            get
            {
                return this.customFields;
            }
            set
            {
                this.customFields = value;
            }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value;}
        }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value;}
        }

        /// <summary>
        /// Gets or sets ParentID
        /// </summary>
        [XmlElement("parentId")]
        public string ParentID
        {
            get { return parentID; }
            set { parentID = value;}
        }

        /// <summary>
        /// Gets or sets IndexingDisabled
        /// </summary>
        [XmlElement("indexingDisabled")]
        public string IndexingDisabled
        {
            get { return indexingDisabled; }
            set { indexingDisabled = value;}
        }

        /// <summary>
        /// Gets or sets OrderNumber
        /// </summary>
        [XmlElement("orderNumber")]
        public string OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value;}
        }

        /// <summary>
        /// Gets or sets Note
        /// </summary>
        [XmlElement("note")]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        /// <summary>
        /// Gets or sets VersionNumber
        /// </summary>
        [XmlElement("versionNumber")]
        public string VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value;}
        }
        /// <summary>
        /// Gets or sets Foldernode
        /// </summary>
        [XmlElement("folderNode")]
        public List<folderNode> Foldernode
        {
            get { return foldernode; }
            set { foldernode = value; }
        }

        /// <summary>
        /// Gets or sets FolderNodePermissions
        /// </summary>
        [XmlElement("permissions")]
        public FolderNodePermissions FolderNodePermissions
        {
            get { return folderNodePermissions; }
            set { folderNodePermissions = value; }
        }
        /// <summary>
        /// Declared after its property; where a field sits has no effect on the XML, which is built
        /// from the public properties.
        /// </summary>
        private FolderNodePermissions folderNodePermissions;

    }
}
