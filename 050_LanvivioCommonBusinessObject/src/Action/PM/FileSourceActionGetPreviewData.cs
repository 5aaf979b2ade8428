/*
 * Serializable action holding only the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.PM
{
	[Serializable]
	public class FileSourceActionGetPreviewData : AbstractAction
	{
		public FileSourceActionGetPreviewData(ObjectId id)		
		:base(id)
		{
		}
	}
}
