/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceSettingActionDependentSettings : AbstractAction
	{
		public WorkspaceSettingActionDependentSettings(ObjectId id)
			: base(id)
		{
		}
	}
}
