/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveWorkspaceSettingsChanges : AbstractAction
	{
		public WorkspaceActionSaveWorkspaceSettingsChanges(ObjectId id)
			: base(id)
		{
		}
	}
}
