/*
 * Serializable action holding nothing but the ObjectId passed to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class FooterDataActionGetFooterTextData : AbstractAction
	{
		public FooterDataActionGetFooterTextData(ObjectId id)
			: base(id)
		{
		}
	}
}
