/*
 * Serializable action whose only state is the ObjectId that its constructor forwards to
 * AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Action.LinkRemapping
{
	[Serializable]
	public class WorkspaceActionGetLinkRemappingStatus:AbstractAction
	{
		public WorkspaceActionGetLinkRemappingStatus(ObjectId id)
			:base(id)
		{                            
		}
	}
}
