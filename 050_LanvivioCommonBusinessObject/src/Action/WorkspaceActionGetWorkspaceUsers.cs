/*
 * Serializable action with only its ObjectId, and it also implements IUndoIgnoreAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceUsers : AbstractAction,IUndoIgnoreAction 
	{
		public WorkspaceActionGetWorkspaceUsers(ObjectId id) : base(id)
		{
		}
	}
}
