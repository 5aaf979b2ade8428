/*
 * Serializable action that carries only the ObjectId passed to its AbstractAction base.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action.LinkRemapping
{
	[Serializable]
	public class WorkspaceActionGetLinkRemappingGeneratedSyncReportPath : AbstractAction
	{
		public WorkspaceActionGetLinkRemappingGeneratedSyncReportPath(ObjectId id)
			: base(id)
		{

		}
	}
}
