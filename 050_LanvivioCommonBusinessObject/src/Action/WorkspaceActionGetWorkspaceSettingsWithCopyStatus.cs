/*
 * Serializable action that holds nothing beyond the ObjectId given to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceSettingsWithCopyStatus : AbstractAction
	{
		public WorkspaceActionGetWorkspaceSettingsWithCopyStatus(ObjectId id)
			: base(id)
		{
		}
	}
}
