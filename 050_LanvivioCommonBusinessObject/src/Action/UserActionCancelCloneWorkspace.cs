/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class UserActionCancelCloneWorkspace : AbstractAction
	{
		public UserActionCancelCloneWorkspace(ObjectId id)
			: base(id)
		{
		}
	}
}
