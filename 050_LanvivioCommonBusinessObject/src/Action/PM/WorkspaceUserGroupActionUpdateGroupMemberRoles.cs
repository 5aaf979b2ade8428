/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a single workspace
 * user plus an array of role strings.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
    public class WorkspaceUserGroupActionUpdateGroupMemberRoles : AbstractAction
    {
        /// <summary>
        /// Serializing this field needs the runtime IWorkspaceUser object to be serializable.
        /// </summary>
        private IWorkspaceUser workspaceUser;
        /// <summary>
        /// Stored by reference as given, with no copy and no check for null entries.
        /// </summary>
        private string[] groupMemberRoles;
        public IWorkspaceUser WorkspaceUser 
        {
            get { return workspaceUser; }
            set { workspaceUser = value; }
        }
		public string[] GroupMemberRoles 
        {
            get { return groupMemberRoles; }
            set { groupMemberRoles = value; }
        }
        public WorkspaceUserGroupActionUpdateGroupMemberRoles(ObjectId id) : base(id)
        {
        }
    }
}
