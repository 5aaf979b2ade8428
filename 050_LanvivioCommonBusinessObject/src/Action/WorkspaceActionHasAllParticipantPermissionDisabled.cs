/*
 * Serializable action holding only the ObjectId passed to AbstractAction, and it also implements
 * IUndoIgnoreAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionHasAllParticipantPermissionDisabled : AbstractAction, IUndoIgnoreAction
	{
		public WorkspaceActionHasAllParticipantPermissionDisabled(ObjectId id) : base(id)
		{
		}
	}
}
