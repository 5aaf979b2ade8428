/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class UserActionGetCloneableWorkspaces : AbstractAction
	{
		public UserActionGetCloneableWorkspaces(ObjectId id)
			: base(id)
		{
		}
	}
}
