using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// Only the name has an initial value; id, workspaceId and parentRoleId stay null when absent.
    /// </summary>
    [Serializable]
    public class WorkspaceGroupRole
    {
        private string id;
        /// <summary>
        /// The empty default keeps Name non-null even when the XML has no name element.
        /// </summary>
        private string name = "";
        private string workspaceId;
        private string parentRoleId;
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
        /// Gets or sets Name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value;}
        }

        /// <summary>
        /// Gets or sets ParentRoleId
        /// </summary>
        [XmlElement("parentRoleId")]
        public string ParentRoleId
        {
            // Holds the parent's id as text; nothing here checks that such a role exists.
            get { return parentRoleId; }
            set { parentRoleId = value;}
        }

        /// <summary>
        /// Gets or sets WorkspaceId
        /// </summary>
        [XmlElement("workspaceId")]
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value;}
        }
    }
}
