/*
 * Serializable action that passes an ObjectId to AbstractAction and carries an optional group
 * type.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class GroupActionUpdateGroupTypeForCloning : AbstractAction
	{
		/// <summary>
		/// Nullable, so the default null stays distinct from every WorkspaceUserGroupType value.
		/// </summary>
		private WorkspaceUserGroupType? groupType;
		public GroupActionUpdateGroupTypeForCloning(ObjectId id) : base(id)
		{
		}

		public WorkspaceUserGroupType? GroupType 
        {
			get { return groupType; }
			set { groupType = value; }
		}

	}
}
