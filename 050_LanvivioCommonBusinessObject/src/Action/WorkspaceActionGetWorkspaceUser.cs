/*
 * Serializable action that implements IUndoIgnoreAction and carries a user email id string.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceUser : AbstractAction, IUndoIgnoreAction
	{
		public WorkspaceActionGetWorkspaceUser(ObjectId id) : base(id)
		{
		}

		/// <summary>
		/// Auto-implemented property, null until set.
		/// </summary>
		public string UserEmailId
		{
			get;
			set;
		}
	}
}
