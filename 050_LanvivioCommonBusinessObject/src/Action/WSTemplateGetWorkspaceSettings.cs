/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class WSTemplateGetWorkspaceSettings : AbstractAction
	{
		public WSTemplateGetWorkspaceSettings(ObjectId id) : base(id)
		{
		}
	}
}
