/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an array of workspace
 * users alongside an array of role strings.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
	public class GroupActionUpdateUsersGroupMemberRoles : AbstractAction 
	{
		/// <summary>
		/// Both arrays are stored by reference without any length check, and serializing needs each
		/// IWorkspaceUser instance to be serializable.
		/// </summary>
		private IWorkspaceUser[] workspaceUsers;
		private string[] groupMemberRoles;
		public IWorkspaceUser[] WorkspaceUsers 
		{
			get 
			{
				return workspaceUsers;
			}
			set 
			{
				workspaceUsers = value;
			}
		}
		public string[] GroupMemberRoles 
		{
			get 
			{
				return groupMemberRoles;
			}
			set 
			{
				groupMemberRoles = value;
			}
		}

		public GroupActionUpdateUsersGroupMemberRoles(ObjectId id)
			:base(id)
		{
		}
	}
}
