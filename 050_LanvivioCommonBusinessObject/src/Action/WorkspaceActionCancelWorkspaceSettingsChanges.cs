/*
 * Serializable action with no data beyond the ObjectId forwarded to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionCancelWorkspaceSettingsChanges : AbstractAction
	{
		public WorkspaceActionCancelWorkspaceSettingsChanges(ObjectId id)
			: base(id)
		{
		}
	}
}
