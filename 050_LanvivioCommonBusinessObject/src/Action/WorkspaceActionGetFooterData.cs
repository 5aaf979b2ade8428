/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetFooterData : AbstractAction
	{
		public WorkspaceActionGetFooterData(ObjectId id)
			: base(id)
		{
		}
	}
}
