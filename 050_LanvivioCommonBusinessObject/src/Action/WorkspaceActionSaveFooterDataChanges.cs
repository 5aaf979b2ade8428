/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveFooterDataChanges : AbstractAction
	{
		public WorkspaceActionSaveFooterDataChanges(ObjectId id)
			: base(id)
		{
		}
	}
}
