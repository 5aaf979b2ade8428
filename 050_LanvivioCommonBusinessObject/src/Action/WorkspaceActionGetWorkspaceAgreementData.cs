/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceAgreementData : AbstractAction
	{
		public WorkspaceActionGetWorkspaceAgreementData(ObjectId id) : base(id)
		{
		}
	}
}
