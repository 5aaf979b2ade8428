/*
 * Serializable action holding only its ObjectId, and it also implements IUndoIgnoreAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class WorkspaceActionIsDRMEnabled : AbstractAction, IUndoIgnoreAction
	{
		public WorkspaceActionIsDRMEnabled(ObjectId id) : base(id)
		{
		}
	}
}
