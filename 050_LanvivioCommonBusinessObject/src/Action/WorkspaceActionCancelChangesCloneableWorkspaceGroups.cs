/*
 * Serializable action with no data beyond the ObjectId forwarded to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionCancelChangesCloneableWorkspaceGroups : AbstractAction
	{
		public WorkspaceActionCancelChangesCloneableWorkspaceGroups(ObjectId id)
			: base(id)
		{
		}
	}
}
