/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetSplashData : AbstractAction
	{
		public WorkspaceActionGetSplashData(ObjectId id)
			: base(id)
		{
		}
	}
}
