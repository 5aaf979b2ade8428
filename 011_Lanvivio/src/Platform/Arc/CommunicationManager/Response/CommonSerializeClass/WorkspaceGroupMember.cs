/*
 * Describes one member's place in a workspace group: the group and user ids, a default folder name
 * and the roles the member holds.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class WorkspaceGroupMember
    {
        private string defaultFolderName;
        private string workspaceGroupId;
        private string workspaceUserId;
        /// <summary>
        /// Bound with a wrapper, so roles arrive as
        /// &lt;workspaceGroupRoles&gt;&lt;workspaceGroupRole&gt;…&lt;/workspaceGroupRole&gt;&lt;/workspaceGroupRoles&gt;.
        /// When the wrapper is absent the array stays null, so callers reading roles should check
        /// for null before looping.
        /// </summary>
        private WorkspaceGroupRole[] m_workspaceGroupRole;

        /// <summary>
        /// Gets or sets DefaultFolderName
        /// </summary>
        [XmlElement("defaultFolderName")]
        public string DefaultFolderName
        {
            get { return defaultFolderName; }
            set { defaultFolderName = value; }
        }

        /// <summary>
        /// Gets or sets WorkspaceGroupId
        /// </summary>
        [XmlElement("workspaceGroupId")]
        public string WorkspaceGroupId
        {
            get { return workspaceGroupId; }
            set { workspaceGroupId = value;}
        }

        /// <summary>
        /// Gets or sets WorkspaceUserId
        /// </summary>
        [XmlElement("workspaceUserId")]
        public string WorkspaceUserId
        {
            get { return workspaceUserId; }
            set { workspaceUserId = value;}
        }

        /// <summary>
        /// Gets or sets WorkspaceGroupRole
        /// </summary>
        [XmlArray("workspaceGroupRoles")]
        [XmlArrayItem("workspaceGroupRole")]
        public WorkspaceGroupRole[] WorkspaceGroupRole
        {
            // The property shares its name with its item type, WorkspaceGroupRole. Inside this
            // class the bare name refers to the property unless the type is qualified.
            get { return m_workspaceGroupRole; }
            set { m_workspaceGroupRole = value; }
        }
    }
}
