/*
 * A serializable action carrying a DMSCommentary object in an auto-property that stays null until
 * set.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class DealGroupActionSynchronizeCommentary : AbstractAction
	{
		public DMSCommentary DMSCommentary { get; set; }

		public DealGroupActionSynchronizeCommentary(ObjectId id)
			: base(id)
		{ }
	}
}
