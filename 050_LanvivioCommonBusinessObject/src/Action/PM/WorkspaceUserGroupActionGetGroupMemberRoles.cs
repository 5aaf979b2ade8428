/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one workspace user.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
	public class WorkspaceUserGroupActionGetGroupMemberRoles : AbstractAction
	{
		/// <summary>
		/// Null until set, and serializing it needs the runtime IWorkspaceUser object to be
		/// serializable.
		/// </summary>
		private IWorkspaceUser workspaceUser;
		public IWorkspaceUser WorkspaceUser 
		{
			get { return workspaceUser; }
			set { workspaceUser = value; }
		}
		public WorkspaceUserGroupActionGetGroupMemberRoles(ObjectId id) : base(id)
		{
		}
	}
}
