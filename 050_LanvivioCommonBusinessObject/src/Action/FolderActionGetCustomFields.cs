/*
 * Serializable action with no data of its own beyond the ObjectId passed to AbstractAction, and it
 * also implements IUndoIgnoreAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class FolderActionGetCustomFields : AbstractAction, IUndoIgnoreAction
	{
		public FolderActionGetCustomFields(ObjectId id) : base(id)
		{
		}

	}
}
