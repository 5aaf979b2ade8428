/*
 * Serializable action with no data beyond the ObjectId handed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action.LinkRemapping
{
	[Serializable]
	public class WorkspaceActionCancelLinkRemapping : AbstractAction
	{
		public WorkspaceActionCancelLinkRemapping(ObjectId id)
			: base(id)
		{

		}
	}
}
