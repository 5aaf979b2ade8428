/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetBusinessProcesses : AbstractAction
	{
		public WorkspaceActionGetBusinessProcesses(ObjectId id)
			: base(id)
		{
		}
	}
}
