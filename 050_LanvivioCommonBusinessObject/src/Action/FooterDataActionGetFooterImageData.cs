/*
 * Serializable action with no data beyond the ObjectId given to AbstractAction.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class FooterDataActionGetFooterImageData : AbstractAction
	{
		public FooterDataActionGetFooterImageData(ObjectId id)
			: base(id)
		{
		}
	}
}
