/*
 * Serializable action with no data beyond the ObjectId forwarded to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionCancelChangesCloneableWorkspaceUsers : AbstractAction
	{
		public WorkspaceActionCancelChangesCloneableWorkspaceUsers(ObjectId id)
			: base(id)
		{
		}
	}
}
