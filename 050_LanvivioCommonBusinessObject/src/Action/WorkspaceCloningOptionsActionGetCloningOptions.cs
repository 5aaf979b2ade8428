/*
 * Serializable action holding only the ObjectId that its constructor passes to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceCloningOptionsActionGetCloningOptions : AbstractAction
	{
		public WorkspaceCloningOptionsActionGetCloningOptions(ObjectId id)
			: base(id)
		{
		}
	}
}
