/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an optional user role.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionUpdateUnassignedUsersRole : AbstractAction
	{
		/// <summary>
		/// Nullable, so the default null stays distinct from every WorkspaceUserRoleType value.
		/// </summary>
		private WorkspaceUserRoleType? userRole;
		public WorkspaceActionUpdateUnassignedUsersRole(ObjectId id) : base(id)
		{
		}
		public WorkspaceUserRoleType? UserRole 
		{
			get { return userRole; }
			set { userRole = value; }
		}
	}
}
