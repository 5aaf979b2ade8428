/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{

	[Serializable]    
	public class WSTemplateActionGetTemplateId : AbstractAction
	{		
		public WSTemplateActionGetTemplateId(ObjectId id) : base(id)
		{
		}
	}
}
