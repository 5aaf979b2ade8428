/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an optional role type.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceUserActionUpdateRoleTypeForCloning : AbstractAction
	{
		/// <summary>
		/// Nullable, so the default null stays distinct from every WorkspaceUserRoleType value.
		/// </summary>
		private WorkspaceUserRoleType? roleType;
		public WorkspaceUserRoleType? RoleType
		{
			get
			{
				return roleType;
			}
			set
			{
				roleType = value;
			}
		}
		public WorkspaceUserActionUpdateRoleTypeForCloning(ObjectId id)
			: base(id)
		{
		}
	}
}
