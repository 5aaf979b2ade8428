/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionPopulateDeletedDocs : AbstractAction
	{
		public WorkspaceActionPopulateDeletedDocs(ObjectId id) : base(id)
		{
		}
	}
}
