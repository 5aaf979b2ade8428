/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionNeedToAcceptWorkspaceAgreement : AbstractAction
	{
		public WorkspaceActionNeedToAcceptWorkspaceAgreement(ObjectId id) : base(id)
		{
		}
	}
}
