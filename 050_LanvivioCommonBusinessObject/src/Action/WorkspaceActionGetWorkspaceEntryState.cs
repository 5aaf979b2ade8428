/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceEntryState : AbstractAction
	{
		public WorkspaceActionGetWorkspaceEntryState(ObjectId id) : base(id)
		{
		}
	}
}
