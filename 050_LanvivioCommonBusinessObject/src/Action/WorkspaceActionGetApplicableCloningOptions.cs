/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetApplicableCloningOptions : AbstractAction
	{
		public WorkspaceActionGetApplicableCloningOptions(ObjectId id)
			: base(id)
		{
		}
	}
}
