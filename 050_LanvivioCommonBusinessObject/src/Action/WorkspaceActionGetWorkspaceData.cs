/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceData : AbstractAction
	{
		public WorkspaceActionGetWorkspaceData(ObjectId id)
			: base(id)
		{
		}
	}
}
