/*
 * Serializable action that carries only the ObjectId passed to its AbstractAction base.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action.LinkRemapping
{
	[Serializable]
	public class WorkspaceActionGetLinkRemappingGeneratedReportPath : AbstractAction
	{
		public WorkspaceActionGetLinkRemappingGeneratedReportPath(ObjectId id)
			: base(id)
		{

		}


	}
}
