/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveSplashDataChanges : AbstractAction
	{
		public WorkspaceActionSaveSplashDataChanges(ObjectId id)
			: base(id)
		{
		}
	}
}
