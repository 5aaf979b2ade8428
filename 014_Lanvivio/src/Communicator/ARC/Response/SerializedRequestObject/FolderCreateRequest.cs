/*
 * Holds several independent XML request bodies: folder creation with permissions, workspace group
 * creation, document alerts and folder sort orders. Each root class names its own root element
 * with no namespace, and SortFolder and Item shape the sort order payload. None of these classes
 * has logic; what reaches the server depends only on which members the caller fills, since null
 * members are left out of the output.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Response;
using System.Xml;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    [XmlRootAttribute("folderCreateRequest", Namespace = "", IsNullable = false)]
    public class FolderCreateRequest
    {
        [XmlElement("folderCreate")]
        public folderCreate folderCreates;

        [XmlElement("permissions")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissions FolderNodePermissions
        {
            get;
            set;
        }
    }

    [Serializable]
    public class folderCreate
    {
        [XmlElement("folder")]
        public folder m_folder;

        [XmlElement("destination")]
        public destination destination;        
    }

    [XmlRootAttribute("workspaceGroupCreateRequest", Namespace = "", IsNullable = false)]
    public class GroupCreateRequest
    {
        private Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.workspaceGroup[] workspaceGroupsCreate;      

        /// <summary>
        /// Groups go inside one workspaceGroups wrapper, one workspaceGroup element each.
        /// </summary>
        [XmlArray("workspaceGroups")]
        [XmlArrayItem("workspaceGroup")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.workspaceGroup[] WorkspaceGroupsCreate
        {
            get
            {
                return workspaceGroupsCreate;
            }
            set
            {
                workspaceGroupsCreate = value;
            }
        }
    }

    [XmlRootAttribute("documentAlertsRequest", Namespace = "", IsNullable = false)]
    public class documentAlertsRequest
    {
        /// <summary>
        /// With XmlElement on an array, each entry is written as its own documentAlerts element
        /// directly under the root, with no wrapping list.
        /// </summary>
        [XmlElement("documentAlerts")]
        public documentAlerts[] documentAlerts;        
    }

    [XmlRootAttribute("sortOrderCreateRequest", Namespace = "", IsNullable = false)]
    public class SortOrderCreateRequest
    {
        /// <summary>
        /// Each SortFolder becomes a folder element directly under sortOrderCreateRequest; a folder
        /// with two items writes an id element and two item elements, each holding order and
        /// entityId.
        /// </summary>
        [XmlElement("folder")]
        public SortFolder[] SortFolders;
    }

    [Serializable ]
    public class SortFolder
    {
        private string folderId;
        [XmlElement("id")]
        public string FolderId
        {
            get
            {
                return folderId;
            }
            set
            {
                folderId = value;
            }
        }

        [XmlElement("item")]
        public Item[] Items;
    }

    [Serializable ]
    public class Item
    {
        /// <summary>
        /// The order is a string, so the caller formats the position, for example "1" or "2".
        /// </summary>
        private string orderNumber;

        [XmlElement("order")]
        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }
            set
            {
                orderNumber = value;
            }
        }

        /// <summary>
        /// Starts as a new entityId instance rather than null, so every Item serializes an entityId
        /// element even when the caller never sets it, and callers can fill its members without
        /// creating it first.
        /// </summary>
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId m_entityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
        [XmlElement("entityId")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId EntityId
        {
            get
            {
                return m_entityId;
            }
            set
            {
                m_entityId = value;
            }
        }
    }
}
